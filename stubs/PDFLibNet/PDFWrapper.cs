// Stand-in for PDFLibNet (PDFWrapper, PDFPage), the xpdf-based PDF renderer that PdfPageSource
// uses; it is a mixed-mode C++/CLI assembly, not in this source, and cannot load under Mono. This
// stand-in renders nothing: LoadPDF reports failure (false) and the document has no pages.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace PDFLibNet
{
    public class PDFWrapper : IDisposable
    {
        private readonly Dictionary<int, PDFPage> pages = new Dictionary<int, PDFPage>();

        public int RenderDPI { get; set; }

        public string OwnerPassword { get; set; }

        public string UserPassword { get; set; }

        /// <summary>
        /// The one-based page the wrapper shows.
        /// </summary>
        public int CurrentPage { get; set; }

        public Rectangle ClientBounds { get; set; }

        /// <summary>
        /// The pages by one-based number; none, since no document is loaded.
        /// </summary>
        public IDictionary<int, PDFPage> Pages
        {
            get { return pages; }
        }

        public int PageCount
        {
            get { return pages.Count; }
        }

        public int PageWidth
        {
            get { return 0; }
        }

        public int PageHeight
        {
            get { return 0; }
        }

        public string Title
        {
            get { return null; }
        }

        public string Author
        {
            get { return null; }
        }

        public string Subject
        {
            get { return null; }
        }

        public string Keywords
        {
            get { return null; }
        }

        public string Creator
        {
            get { return null; }
        }

        public string Producer
        {
            get { return null; }
        }

        public DateTime CreationDate
        {
            get { return DateTime.MinValue; }
        }

        public DateTime LastModifiedDate
        {
            get { return DateTime.MinValue; }
        }

        /// <summary>
        /// False: no PDF renderer is available.
        /// </summary>
        public bool LoadPDF(Stream stream)
        {
            return false;
        }

        /// <summary>
        /// False: no PDF renderer is available.
        /// </summary>
        public bool LoadPDF(string fileName)
        {
            return false;
        }

        public bool RenderPage(IntPtr handle)
        {
            return false;
        }

        public bool FitToWidth(IntPtr handle)
        {
            return false;
        }

        public bool FitToHeight(IntPtr handle)
        {
            return false;
        }

        public void NextPage()
        {
            if (CurrentPage < PageCount)
            {
                CurrentPage++;
            }
        }

        public void PreviousPage()
        {
            if (CurrentPage > 1)
            {
                CurrentPage--;
            }
        }

        public bool DrawPageHDC(IntPtr hdc)
        {
            return false;
        }

        public void Dispose()
        {
        }
    }

    public class PDFPage
    {
        private PDFPage()
        {
        }

        public string Text
        {
            get { return null; }
        }
    }
}
