/*
 * Base record shared by the archive block types. It keeps the block type and flags given at
 * construction, plus an offset and comment that callers may set later. Subclasses read the flags
 * and comment fields directly because they are protected. The split flags come only from the
 * four-argument constructor; the two-argument one leaves both false.
 */
namespace SharpCabLib.Rar
{
    public class RarBlock
    {
        private readonly RarHeadType m_BlockType;
        /// <summary>
        /// Neither constructor sets this, so it reads 0 until a caller assigns Offset.
        /// </summary>
        private long m_Offset;
        protected readonly short m_Flags;
        protected byte[] m_Comment;
        private bool m_splitBefore;
        private bool m_splitAfter;
		
        public RarBlock(RarHeadType blockType, short flags)
        {
            m_BlockType = blockType;
            m_Flags = flags;
        }
		
        public RarBlock(RarHeadType blockType, short flags, bool splitBefore, bool splitAfter)
        {
            m_BlockType = blockType;
            m_Flags = flags;
            m_splitBefore = splitBefore;
            m_splitAfter = splitAfter;
        }
		
        public RarHeadType BlockType 
        { 
            get
            { 
                return m_BlockType; 
            } 
        }
		
        public long Offset 
        { 
            get
            {
                return m_Offset;
            } 
            set
            {
                m_Offset = value;
            } 
        }
		
        /// <summary>
        /// Null until assigned. The getter hands back the stored array itself, so changes made to
        /// it by a caller show up in the block.
        /// </summary>
        public byte[] Comment 
        { 
            get
            { 
                return m_Comment; 
            }
            set 
            {
                m_Comment = value;
            } 
        }
		
        public bool SplitBefore 
        { 
            get
            { 
                return m_splitBefore; 
            } 
        }
		
        public bool SplitAfter 
        { 
            get
            { 
                return m_splitAfter; 
            } 
        }
    }
}
