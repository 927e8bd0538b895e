// Stand-in for TDF (the container-file library); not the real product. OpenMcdf does the compound-file work.
using OpenMcdf;

namespace TDF.Model
{
    /// <summary>A named group inside a <see cref="TDFile"/>: holds items (byte streams) and groups.</summary>
    public partial class TDGroup
    {
        private readonly Storage storage;

        internal TDGroup(Storage storage)
        {
            this.storage = storage;
        }

        public void AddItem(string name, byte[] data)
        {
            using (var stream = storage.CreateStream(name))
                stream.Write(data, 0, data.Length);
        }

        public TDGroup AddGroup(string name) => new TDGroup(storage.CreateStorage(name));
    }
}
