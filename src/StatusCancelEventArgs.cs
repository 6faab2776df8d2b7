using System.ComponentModel;

/// <summary><para>Provides data for a cancellable event that carries a status flag and a status text.</para></summary>
public sealed class StatusCancelEventArgs : CancelEventArgs
{
	public StatusCancelEventArgs()
	{
	}
	/// <summary>
	/// Defaults to false and stays so until SetStatusFlag is called; Cancel from the base class is
	/// a separate flag.
	/// </summary>
	private bool m_StatusFlag;
	/// <summary><para>Gets the status flag.</para></summary>
	public bool GetStatusFlag()
	{
		return this.m_StatusFlag;
	}
	/// <summary><para>Sets the status flag.</para></summary>
	public void SetStatusFlag(bool value)
	{
		this.m_StatusFlag = value;
	}
	/// <summary>
	/// Null until SetStatusText is called, so readers must allow a null text.
	/// </summary>
	private string m_StatusText;
	/// <summary><para>Gets the status text.</para></summary>
	public string GetStatusText()
	{
		return this.m_StatusText;
	}
	/// <summary><para>Sets the status text.</para></summary>
	public void SetStatusText(string value)
	{
		this.m_StatusText = value;
	}
}
