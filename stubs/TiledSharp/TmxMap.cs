// Stand-in for TiledSharp: reads a Tiled .tmx map's size and its tile layers, whose data is stored
// the way the shipped maps store it, base64 over zlib.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml.Linq;

namespace TiledSharp
{
    public class TmxMap
    {
        public int Width, Height;
        public List<TmxLayer> Layers = new List<TmxLayer>();

        public TmxMap(string path)
        {
            var map = XDocument.Load(path).Root;
            Width = (int)map.Attribute("width");
            Height = (int)map.Attribute("height");
            foreach (var layer in map.Elements("layer")) Layers.Add(new TmxLayer(layer));
        }
    }

    public class TmxLayer
    {
        public string Name;
        /// <summary>
        /// Row by row, one a cell.
        /// </summary>
        public List<TmxLayerTile> Tiles = new List<TmxLayerTile>();

        internal TmxLayer(XElement layer)
        {
            Name = (string)layer.Attribute("name");
            var data = new MemoryStream();
            using (var zlib = new ZLibStream(new MemoryStream(Convert.FromBase64String(layer.Element("data").Value.Trim())), CompressionMode.Decompress))
            {
                zlib.CopyTo(data);
            }
            var bytes = data.ToArray();
            // Each cell is a little-endian gid whose top bits flag flips.
            for (int i = 0; i < bytes.Length; i += 4) Tiles.Add(new TmxLayerTile { Gid = (int)(BitConverter.ToUInt32(bytes, i) & 0x0FFFFFFF) });
        }
    }

    public class TmxLayerTile
    {
        public int Gid;
    }
}
