/*
 * Keeps the fields of a comment header block: size, version, method and a CRC, all set once and
 * read through getters. The base is tagged RarHeadType.CommentHeader, with the given flags and no
 * split state.
 */
using System;

namespace SharpCabLib.Rar
{
    public class RarComment : RarBlock
    {
        /// <summary>
        /// Held as short, so only 16 bits are kept, unlike the int CRC in the authenticity block.
        /// </summary>
        private readonly short m_Crc;
        private readonly int m_Size;
        private readonly byte m_Version;
        private readonly byte m_Method;

        public RarComment(int size, byte version, byte method, short crc, short flags)
            :base (RarHeadType.CommentHeader, flags)
        {
            m_Size = size;
            m_Version = version;
            m_Method = method;
            m_Crc = crc;
        }

        public int Size 
        { 
            get
            { 
                return m_Size; 
            } 
        }
		
        public byte Method 
        { 
            get
            { 
                return m_Method; 
            } 
        }
		
        public byte Version 
        { 
            get
            { 
                return m_Version; 
            } 
        }
		
        public short Crc 
        { 
            get
            { 
                return m_Crc; 
            } 
        }
    }
}
