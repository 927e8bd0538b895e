// Stand-in for TDF (the container-file library); not the real product. OpenMcdf does the compound-file work.
using System;
using System.IO;
using OpenMcdf;
using TDF.Model;

namespace TDF
{
    /// <summary>
    /// A container file of named items and groups. Opening a path wraps the file that is there: its bytes become the first item,
    /// named by <c>name</c>; the container replaces the file when disposed.
    /// </summary>
    public partial class TDFile : IDisposable
    {
        private readonly string path;
        private readonly RootStorage root;
        private readonly TDGroup top;
        private bool disposed;

        public TDFile(string path, string name)
        {
            this.path = path;
            root = RootStorage.CreateInMemory();
            top = new TDGroup(root);
            if (File.Exists(path))
                top.AddItem(name, File.ReadAllBytes(path));
        }

        public void AddItem(string name, byte[] data) => top.AddItem(name, data);

        public TDGroup AddGroup(string name) => top.AddGroup(name);

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            root.Flush();
            var stream = root.BaseStream;
            stream.Position = 0;
            using (var file = File.Create(path))
                stream.CopyTo(file);
            root.Dispose();
        }
    }
}
