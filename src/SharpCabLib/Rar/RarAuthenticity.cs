/*
 * Keeps the fields of an old-style authenticity block: version, method, AV version and a 32-bit
 * CRC. They are fixed at construction and exposed only through getters.
 */
using System;

namespace SharpCabLib.Rar
{
    public class RarAuthenticity : RarBlock
    {
        private readonly byte m_Version;
        private readonly byte m_Method;
        private readonly byte m_AVVersion;
        private readonly int m_Crc;
		
        /// <summary>
        /// The base is tagged RarHeadType.OldAuthenticity and receives the flags unchanged. No
        /// split values are passed, so SplitBefore and SplitAfter stay false.
        /// </summary>
        public RarAuthenticity(byte version, byte method, byte avVersion, int crc, short flags) 
			: base(RarHeadType.OldAuthenticity, flags)
        {
            m_Version = version;
            m_Method = method;
            m_AVVersion = avVersion;
            m_Crc = crc;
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
		
        public byte AVVersion 
        { 
            get
            {
                return m_AVVersion; 
            } 
        }
		
        public int Crc 
        { 
            get
            { 
                return m_Crc; 
            } 
        }
    }
}
