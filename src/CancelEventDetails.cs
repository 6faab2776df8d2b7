/*
 * Carries data for a cancellable event. It holds the inherited Cancel flag, a start offset and
 * progress value fixed at construction, and a position and flag that stay mutable through setters.
 */
using System;
using System.ComponentModel;

#region internal sealed class CancelEventDetails : CancelEventArgs
internal sealed class CancelEventDetails : CancelEventArgs
{
    #region Private Fields

    private bool mIsProgressChanged;
    private long mBytesProcessed;

    private readonly long mStartOffset;
    /// <summary>
    /// Stays -1 unless the three-argument constructor sets it, so GetSequenceIndex returns -1 for
    /// the other constructors.
    /// </summary>
    private readonly int mProgressPercentage = -1;

    #endregion

    #region Contructors and Destructor

    public CancelEventDetails()
        : base() { }

    public CancelEventDetails(long startOffset)
        : base()
    {
        mStartOffset = startOffset;
    }

    public CancelEventDetails(long startOffset, Int32 progress)
        : base()
    {
        mStartOffset = startOffset;
        mProgressPercentage = progress;
    }

    #endregion

    #region Public Methods

    public Int32 GetSequenceIndex()
    {
        return mProgressPercentage;
    }

    public Int64 GetStartOffset()
    {
        return mStartOffset;
    }

    public Int64 GetPosition()
    {
        return mBytesProcessed;
    }

    /// <summary>
    /// No range check is made, so any value, including a negative one, is stored as given.
    /// </summary>
    public void SetPosition(Int64 value)
    {
        mBytesProcessed = value;
    }

    public Boolean GetFlagged()
    {
        return mIsProgressChanged;
    }

    /// <summary>
    /// Only this setter changes the flag, which starts false.
    /// </summary>
    public void SetFlagged(Boolean value)
    {
        mIsProgressChanged = value;
    }

    #endregion
}
#endregion
