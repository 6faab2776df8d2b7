/*
 * Formats any ICollection as one line: the prefix, then each element formatted and joined by the
 * separator, then the postfix. GetInstance and CurrentInfo choose the instance and the culture's
 * list separator in the same way as the array formatter. GetFormat returns the instance as the
 * ICustomFormatter, so string.Format sends arguments to Format.
 */
using System;
using System.Collections;

using System.Threading;
using System.Globalization;

namespace ZenviNex {
	public class CollectionFormatInfo : ICustomFormatter, IFormatProvider {
		public CollectionFormatInfo() {
		}

		public static CollectionFormatInfo GetInstance(IFormatProvider provider) {
			CollectionFormatInfo info = null;

			CultureInfo ci = provider as CultureInfo;
			if(ci != null) {
				info = new CollectionFormatInfo();

				TextInfo textInfo = ci.TextInfo;
				if(textInfo != null) {
					info.Separator = textInfo.ListSeparator;
				}

				return info;
			} else {
				info = provider as CollectionFormatInfo;
				if(info != null) {
					return info;
				}
				if(provider != null) {
					info = provider.GetFormat(typeof(CollectionFormatInfo)) as CollectionFormatInfo;
					if(info != null) {
						return info;
					}
				}

				return CurrentInfo;
			}
		}

		public static CollectionFormatInfo CurrentInfo {
			get {
				CollectionFormatInfo info = new CollectionFormatInfo();

				CultureInfo ci = Thread.CurrentThread.CurrentCulture;
				if(ci != null) {
					TextInfo textInfo = ci.TextInfo;
					if(textInfo != null) {
						info.Separator = textInfo.ListSeparator;
					}
				}

				return info;
			}
		}

		public object GetFormat(Type formatType) {
			if(formatType != typeof(ICustomFormatter)) {
				return null;
			}
			return this;
		}

		public string Format(string format, object arg, IFormatProvider formatProvider) {
			if(arg == null) {
				return null;
			}

			ICollection collection = arg as ICollection;
			if(collection != null) {
				string itemFormat = ApplicationUtilities.CreateFormatString(format, 0);

				int i = 0;
				// Items are counted up front and filled in enumeration order, so an empty
				// collection yields the prefix followed directly by the postfix.
				string[] items = new string[collection.Count];
				foreach(object item in collection) {
					items[i++] = string.Format(formatProvider, itemFormat, item);
				}
				return this.prefix + string.Join(this.separator, items) + this.postfix;
			}

			IFormattable formattable = arg as IFormattable;
			if(formattable == null) {
				return arg.ToString();
			}

			return formattable.ToString(format, formatProvider);
		}

		public string Prefix {
			get {
				return this.prefix;
			}
			set {
				this.prefix = value;
			}
		}

		public string Postfix {
			get {
				return this.postfix;
			}
			set {
				this.postfix = value;
			}
		}

		public string Separator {
			get {
				return this.separator;
			}
			set {
				this.separator = value;
			}
		}

		/// <summary>
		/// These start null unless set, and GetInstance and CurrentInfo set only Separator on the
		/// instances they create. String concatenation treats a null prefix or postfix as empty,
		/// and string.Join treats a null separator as empty.
		/// </summary>
		private string prefix;

		private string postfix;

		private string separator;
	}
}
