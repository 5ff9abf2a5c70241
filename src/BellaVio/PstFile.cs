using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace BellaVio
{
    /// <summary>
    /// Represents a PST file in a given FileFormat.
    /// </summary>
    public class PstFile : IDisposable
    {
        // LOCKING
        private static readonly object Lock = new object();

        // STATE VARS
        private Stream _PstFileStream;
        private bool _CloseStream;
        private bool _IsUnicode;
        private bool _Is4KPage;
        private PstDataLoader _NodeIndex;
        private NodeReader _NodeReader;
        private FileContext _BlockReader;
        private IEnumerable<Folder> _Folders;

        // INTERNAL

        // Gets whether the file is a Unicode store (an ANSI store otherwise).
        internal bool IsUnicode()
        {
            return _IsUnicode;
        }

        // Sets whether the file is a Unicode store.
        internal void SetUnicode(bool value)
        {
            _IsUnicode = value;
        }

        // Gets whether the file has 4K pages (an OST).
        internal bool Is4KPage()
        {
            return _Is4KPage;
        }

        // Sets whether the file has 4K pages.
        internal void Set4KPage(bool value)
        {
            _Is4KPage = value;
        }

        internal PstDataLoader GetNodeIndex() { return this._NodeIndex; }
        private void SetNodeIndex(PstDataLoader value) { this._NodeIndex = value; }
        internal NodeReader GetNodeReader() { return this._NodeReader; }
        private void SetNodeReader(NodeReader value) { this._NodeReader = value; }
        internal FileContext GetBlockReader() { return this._BlockReader; }
        private void SetBlockReader(FileContext value) { this._BlockReader = value; }

        // PUBLIC

        /// <summary>
        /// Gets all folders in the root Folder, recursively containing all sub-folders.
        /// </summary>
        public IEnumerable<Folder> Folders 
        {
            get { return _Folders; }
            private set { _Folders = value; }
        }

        /// <summary>
        /// Gets the PstFileStream.
        /// </summary>
        public Stream PstFileStream
        {
            get { return _PstFileStream; }
        }

        private static Encoding _DefaultHtmlEncoding;
        /// <summary>
        /// Gets or sets the DefaultHtmlEncoding.
        /// </summary>
        public static Encoding DefaultHtmlEncoding
        {
            get
            {
                // Reset to UTF-8 whenever it is null, so setting it to null restores the default.
                if (_DefaultHtmlEncoding == null)
                    _DefaultHtmlEncoding = Encoding.UTF8;
                return _DefaultHtmlEncoding;
            }
            set
            {
                _DefaultHtmlEncoding = value;
            }
        }

        /// <summary>
        /// Base constructor called by all overloads. Opens the file.
        /// </summary>
        private void OpenFile()
        {
            // Acquire E-Mail metadata structure locking...
            lock (Lock)
            {
                // The lock file is written in the current working directory, and the static lock
                // only serialises writers within this process.
                using (var sw = new StreamWriter(".lck"))
                    sw.Write(DateTime.Now.ToString());
            }

            // These three must be created before OpenFile is called, because opening the folder
            // reads through them.
            this.SetNodeIndex(new PstDataLoader(this));
            this.SetNodeReader(new NodeReader(this));
            this.SetBlockReader(new FileContext(this));
            Folder f = this.GetBlockReader().OpenFolder(0x122UL);

            // Root folder only has subfolders in it.
            this.Folders = f.Folders;
        }

        /// <summary>
        /// Initialize a reader for the PST file by path.
        /// </summary>
        // @param file File path.
        public PstFile(string file)
        {
            _PstFileStream = File.Open(file, FileMode.Open, FileAccess.Read);
            // Registered before OpenFile, so a failure while opening leaves the stream registered
            // until CleanUp runs.
            PstFileRegistry.Instance.Register(_PstFileStream, this);
            _CloseStream = true;
            OpenFile();
        }

        /// <summary>
        /// Initializes a reader for the PST file by stream.
        /// </summary>
        // @param stream Can be any resource.
        public PstFile(Stream stream)
        {
            _PstFileStream = stream;
            PstFileRegistry.Instance.Register(_PstFileStream, this);
            _CloseStream = false;
            OpenFile();
        }

        /// <summary>
        /// Initializes a reader for the PST file by stream, 
        /// and indicates whether the stream will be closed by the PST reader.
        /// </summary>
        // @param stream Can be any resource.
        // @param closeStream False if user closes the stream.
        public PstFile(Stream stream, bool closeStream)
        {
            _PstFileStream = stream;
            PstFileRegistry.Instance.Register(_PstFileStream, this);
            _CloseStream = closeStream;
            OpenFile();
        }

        #region IDisposable Members

        /// <summary>
        /// Runs the destructor.
        /// </summary>
        public void Dispose()
        {
            CleanUp();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~PstFile()
        {
            // The finalizer also runs on instances whose constructor threw. The stream may then be
            // null, since File.Open may have failed.
            CleanUp();
        }

        /// <summary>
        /// Closes the Pst Reader Object.
        /// </summary>
        public void Close()
        {
            this.Dispose();
        }

        /// <summary>
        /// Central point of cleanup.
        /// </summary>
        protected virtual void CleanUp()
        {
            // Dispose can run this more than once, and later the finalizer runs it again unless
            // suppressed, so these calls must tolerate repeats.
            if (_PstFileStream != null)
                PstFileRegistry.Instance.Unregister(_PstFileStream);

            // A stream passed in by the caller is closed only when the caller asked for it.
            if (_CloseStream)
                _PstFileStream.Close();
        }
        #endregion
    }
}
