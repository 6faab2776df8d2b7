using System;
using System.Collections;
namespace ZenviNex.Formatters
{
	/// <summary>
	/// Summary description for ObjectFormatInfo.
	/// </summary>
	public class ObjectFormatInfo : ICustomFormatter, IFormatProvider
    {
        #region Members

        /// <summary>
        /// The three formatters are filled lazily from their CurrentInfo on first access. Setting
        /// null resets them to CurrentInfo on the next read.
        /// </summary>
        private ArrayFormatInfo _arrayFormatter = null;
        private CollectionFormatInfo _collectionFormatter = null;
        private DictionaryFormatInfo _dictionaryFormatter = null;

        #endregion
        #region Properties

        public ArrayFormatInfo ArrayFormatter
        {
            get
            {
                if ( _arrayFormatter == null )
                {
                    _arrayFormatter = ArrayFormatInfo.CurrentInfo;
                }
                return _arrayFormatter;
            }
            set
            {
                _arrayFormatter = value;
            }
        }

        public CollectionFormatInfo CollectionFormatter
        {
            get
            {
                if ( _collectionFormatter == null )
                {
                    _collectionFormatter = CollectionFormatInfo.CurrentInfo;
                }
                return _collectionFormatter;
            }
            set
            {
                _collectionFormatter = value;
            }
        }

        public DictionaryFormatInfo DictionaryFormatter
        {
            get
            {
                if ( _dictionaryFormatter == null )
                {
                    _dictionaryFormatter = DictionaryFormatInfo.CurrentInfo;
                }
                return _dictionaryFormatter;
            }
            set
            {
                _dictionaryFormatter = value;
            }
        }

		#endregion

		#region Methods
        /// <summary>
        /// Handles the <see cref="M:System.IFormatProvider.GetFormat(System.Type)"/> method by returning the <see cref="ICustomFormatter"/> instance that handles the formatting.
        /// </summary>
        /// <param name="formatType">Specifies an object to take part in formatting.</param>
        /// <returns>An <see cref="ICustomFormatter"/> object if the <paramref name="formatType"/> parameter is the <see cref="ICustomFormatter"/> type; otherwise null.</returns>
        public object GetFormat( Type formatType )
        {
            // Returns this object only when string.Format asks for a custom formatter. Any other
            // request gets null, so the default formatting applies.
            if ( formatType == typeof( ICustomFormatter ) )
            {
                return this;
            }
            return null;
        }
        /// <summary>
        /// Formats the specified data item as a <see cref="String"/> value.
        /// </summary>
        /// <param name="format">Specifies the format.</param>
        /// <param name="arg">The item to format.</param>
        /// <param name="formatProvider">Specifies the format provider that is used to format the item.</param>
        /// <returns>The <see cref="T:System.String"/> that represents the specified item.</returns>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // Dispatch order matters. Arrays are checked first because they also implement
            // ICollection, and dictionaries are checked before collections because IDictionary is
            // an ICollection. A null argument returns null.
            if ( arg != null)
            {
                Array objectArray = arg as Array;
                if (objectArray != null)
                {
                    return FormatArrayData( format, objectArray, formatProvider );
                }
                IDictionary objectDictionary = arg as IDictionary;
                if ( objectDictionary != null )
                {
                    return FormatDictionaryData( format, objectDictionary, formatProvider );
                }
                ICollection objectCollection = arg as ICollection;
                if ( objectCollection != null )
                {
                    return FormatCollectionData( format, objectCollection, formatProvider );
                }

                //default string conversion
                return FormatAnyData( format, arg, formatProvider );
            }
            return null;
        }

        /// <summary>
        /// IFormattable values honour the format and provider. Anything else falls back to ToString
        /// and ignores both.
        /// </summary>
        protected virtual string FormatAnyData(string format, object arg, IFormatProvider provider)
        {
            if ( arg != null )
            {
                IFormattable formattable = arg as IFormattable;
                if ( formattable == null )
                {
                    return arg.ToString();
                }
                return formattable.ToString( format, provider );
            }
            return null;
        }

        protected virtual string FormatArrayData(string format, Array itemArray, IFormatProvider provider)
        {
            return ArrayFormatter.Format( format, itemArray, provider );
        }

        protected virtual string FormatCollectionData( string format, ICollection items, IFormatProvider provider )
        {
            return CollectionFormatter.Format( format, items, provider );
        }

        protected virtual string FormatDictionaryData( string format, IDictionary items, IFormatProvider provider )
        {
            return DictionaryFormatter.Format( format, items, provider );
        }

		#endregion
    }
}
