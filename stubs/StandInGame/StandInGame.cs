// Stand-in for the game NINJA GAIDEN: Ragebound, which is not on this machine: writes a game folder
// for the installer to patch. "NINJA GAIDEN Ragebound.exe" is only a file of the size the installer
// checks; NINJA GAIDEN Ragebound_Data/resources.assets and sharedassets0.assets are Unity serialized
// files (format 22, Unity 2022.3, no type trees) holding each asset of the installer's ReplaceList
// under its name, class and path id, with content unlike its payload, and in resources.assets one
// more object, the TextAsset "Credits", which the patch leaves alone.
// Usage: mono StandInGame.exe GAME_FOLDER
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DaldaDor;

namespace StandInGame
{
    public static class Game
    {
        public const string ExeName = "NINJA GAIDEN Ragebound.exe";
        public const string DataDirName = "NINJA GAIDEN Ragebound_Data";
        public const int ExeSize = 608256;
        public static readonly byte[] Credits = TextAsset("Credits", "Bu nesne yamada yok.");

        public static AssetReplaceInfo[] ReplaceList
        {
            get
            {
                var field = typeof(Form1).GetField("ReplaceList", BindingFlags.NonPublic | BindingFlags.Static);
                return (AssetReplaceInfo[])field.GetValue(null);
            }
        }

        public static void Main(string[] args)
        {
            Write(args[0]);
            Console.WriteLine("Stand-in game written to " + Path.GetFullPath(args[0]));
        }

        public static void Write(string gameDir)
        {
            string dataDir = Path.Combine(gameDir, DataDirName);
            Directory.CreateDirectory(dataDir);
            File.WriteAllBytes(Path.Combine(gameDir, ExeName), new byte[ExeSize]);
            foreach (string resourcesFile in ReplaceList.Select(i => i.ResourcesFile).Distinct())
                File.WriteAllBytes(Path.Combine(dataDir, resourcesFile), AssetsFile(resourcesFile, OriginalContent));
        }

        // The file as the stand-in game holds it, each ReplaceList asset with the given content.
        public static byte[] AssetsFile(string resourcesFile, Func<AssetReplaceInfo, byte[]> content)
        {
            var objects = ReplaceList.Where(i => i.ResourcesFile == resourcesFile)
                .Select(i => new Tuple<long, int, byte[]>(PathId(i), IsTexture(i) ? 28 : 114, content(i)))
                .ToList();
            if (resourcesFile == "resources.assets")
                objects.Add(Tuple.Create(1L, 49, Credits));
            int[] classIds = objects.Select(o => o.Item2).Distinct().ToArray();

            var metadata = new BinaryWriter(new MemoryStream());
            metadata.Write(Encoding.ASCII.GetBytes("2022.3.20f1\0"));
            metadata.Write(19);
            metadata.Write((byte)0);
            metadata.Write(classIds.Length);
            foreach (int classId in classIds)
            {
                metadata.Write(classId);
                metadata.Write((byte)0);
                metadata.Write((short)(classId == 114 ? 0 : -1));
                // The type hash, plus a script hash for class 114 (MonoBehaviour), is left as zero
                // bytes, where Unity writes hashes computed from the type.
                metadata.Write(new byte[classId == 114 ? 32 : 16]);
            }
            metadata.Write(objects.Count);
            var byteStarts = new List<long>();
            long end = 0;
            foreach (var o in objects)
            {
                while (metadata.BaseStream.Position % 4 != 0)
                    metadata.Write((byte)0);
                byteStarts.Add((end + 7) & ~7);
                end = byteStarts.Last() + o.Item3.Length;
                metadata.Write(o.Item1);
                metadata.Write(byteStarts.Last());
                metadata.Write((uint)o.Item3.Length);
                metadata.Write(Array.IndexOf(classIds, o.Item2));
            }
            // Zero counts for script types, externals and reference types, then an empty user
            // string, so the file refers to nothing outside itself, whereas Unity lists here the
            // scripts and files that objects such as MonoBehaviours point to.
            metadata.Write(new byte[13]);

            int metadataSize = (int)metadata.BaseStream.Length;
            long dataOffset = (48 + metadataSize + 15) & ~15;
            var file = new byte[dataOffset + end];
            BigEndian(file, 8, 4, 22);
            BigEndian(file, 20, 4, metadataSize);
            BigEndian(file, 24, 8, file.Length);
            BigEndian(file, 32, 8, dataOffset);
            ((MemoryStream)metadata.BaseStream).ToArray().CopyTo(file, 48);
            for (int i = 0; i < objects.Count; i++)
                objects[i].Item3.CopyTo(file, dataOffset + byteStarts[i]);
            return file;
        }

        private static bool IsTexture(AssetReplaceInfo item)
        {
            return item.AssetName.EndsWith("Atlas");
        }

        private static long PathId(AssetReplaceInfo item)
        {
            string name = Path.GetFileNameWithoutExtension(item.RawDatFile);
            return long.Parse(name.Substring(name.LastIndexOf('-') + 1));
        }

        private static byte[] OriginalContent(AssetReplaceInfo item)
        {
            var data = new BinaryWriter(new MemoryStream());
            if (!IsTexture(item))
            {
                data.Write(0);
                data.Write(10000 + PathId(item));
                data.Write(1);
                data.Write(1);
                data.Write(11500000L);
            }
            data.Write(AlignedString(item.AssetName));
            data.Write(Encoding.ASCII.GetBytes("original game data of " + item.AssetName));
            return ((MemoryStream)data.BaseStream).ToArray();
        }

        private static byte[] TextAsset(string name, string text)
        {
            return AlignedString(name).Concat(AlignedString(text)).ToArray();
        }

        private static byte[] AlignedString(string text)
        {
            byte[] utf8 = Encoding.UTF8.GetBytes(text);
            var bytes = new byte[4 + ((utf8.Length + 3) & ~3)];
            BitConverter.GetBytes(utf8.Length).CopyTo(bytes, 0);
            utf8.CopyTo(bytes, 4);
            return bytes;
        }

        private static void BigEndian(byte[] data, int pos, int size, long value)
        {
            for (int i = 0; i < size; i++)
                data[pos + size - 1 - i] = (byte)(value >> (8 * i));
        }
    }
}
