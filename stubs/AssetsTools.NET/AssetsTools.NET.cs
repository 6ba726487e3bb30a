// Stand-in for the AssetsTools.NET library, which the package registry does not serve: only the
// members the installer calls. It reads Unity serialized files (.assets, no type trees), lists
// their objects by class, reads each object's fields up to m_Name by the field list the loaded
// class database gives, and rewrites a file with replaced objects. The class package is this
// stand-in's own plain text format (see src/DaldaDor/classdata.tpk).
// Asset bundles are not supported: LoadBundleFile, LoadAssetsFileFromBundle and the bundle
// types throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AssetsTools.NET.Extra;

namespace AssetsTools.NET.Extra
{
    public enum AssetClassID
    {
        Texture2D = 28,
        TextAsset = 49,
        MonoBehaviour = 114,
        Font = 128
    }

    public class AssetsFileInstance
    {
        public AssetsFile file;
    }

    public class BundleFileInstance
    {
        public AssetBundleFile file;
    }

    public class AssetsManager
    {
        private readonly List<AssetsFileInstance> loadedFiles = new List<AssetsFileInstance>();
        private Dictionary<string, Dictionary<int, string[][]>> classPackage;
        private Dictionary<int, string[][]> classDatabase;

        public void LoadClassPackage(Stream stream)
        {
            classPackage = new Dictionary<string, Dictionary<int, string[][]>>();
            Dictionary<int, string[][]> database = null;
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith("#"))
                        continue;
                    string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (words[0] == "unity")
                        classPackage[words[1]] = database = new Dictionary<int, string[][]>();
                    else
                        database[int.Parse(words[0])] = words.Skip(2).Select(w => w.Split(':')).ToArray();
                }
            }
        }

        public void LoadClassDatabaseFromPackage(string version)
        {
            string versionLine = classPackage.Keys
                .Where(v => version.StartsWith(v, StringComparison.Ordinal))
                .OrderByDescending(v => v.Length)
                .FirstOrDefault();
            if (versionLine == null)
                throw new InvalidDataException("The class package has no class database for Unity " + version + ".");
            classDatabase = classPackage[versionLine];
        }

        /// <summary>
        /// The loadDeps argument is ignored here, and the whole file is read into memory at once.
        /// The library instead keeps the file's stream open until it is unloaded, and it also loads
        /// the file's dependencies when loadDeps is true.
        /// </summary>
        public AssetsFileInstance LoadAssetsFile(string path, bool loadDeps)
        {
            var inst = new AssetsFileInstance { file = new AssetsFile(File.ReadAllBytes(path)) };
            loadedFiles.Add(inst);
            return inst;
        }

        /// <summary>
        /// Only the string, PPtr and bool field types are decoded here, and any other type throws.
        /// A PPtr field comes back as its bare path id, read as a long. The library reads every
        /// field type into a full tree, and it gives a PPtr its m_FileID and m_PathID as child
        /// fields.
        /// </summary>
        public AssetTypeValueField GetBaseField(AssetsFileInstance inst, AssetFileInfo info)
        {
            if (classDatabase == null || !classDatabase.TryGetValue(info.TypeId, out var fields))
                throw new InvalidDataException("No class database entry for class " + info.TypeId + ".");
            AssetsFile file = inst.file;
            long objectStart = file.DataOffset + info.ByteStart;
            int pos = (int)objectStart;
            var baseField = new AssetTypeValueField();
            foreach (string[] field in fields)
            {
                object value;
                switch (field[0])
                {
                    case "string":
                        int length = (int)file.Read(pos, 4);
                        value = Encoding.UTF8.GetString(file.Data, pos + 4, length);
                        pos += 4 + length;
                        break;
                    case "PPtr":
                        value = file.Read(pos + 4, 8);
                        pos += 12;
                        break;
                    case "bool":
                        value = file.Data[pos] != 0;
                        pos += 1;
                        break;
                    default:
                        throw new InvalidDataException("Unknown field type " + field[0] + ".");
                }
                pos += (int)(-(pos - objectStart) & 3);
                baseField.Children[field[1]] = new AssetTypeValueField { Value = value };
            }
            return baseField;
        }

        public void UnloadAll(bool unloadClassData = false)
        {
            foreach (var inst in loadedFiles)
                inst.file.Close();
            loadedFiles.Clear();
            if (unloadClassData)
            {
                classPackage = null;
                classDatabase = null;
            }
        }

        public BundleFileInstance LoadBundleFile(string path)
        {
            throw new NotSupportedException("Asset bundles are not supported by this stand-in.");
        }

        public AssetsFileInstance LoadAssetsFileFromBundle(BundleFileInstance bundle, int index, bool loadDeps)
        {
            throw new NotSupportedException("Asset bundles are not supported by this stand-in.");
        }
    }
}

namespace AssetsTools.NET
{
    public class AssetsFileMetadata
    {
        public string UnityVersion;
    }

    public class AssetFileInfo
    {
        public long PathId;
        public ContentReplacerFromBuffer Replacer;
        internal long ByteStart;
        internal uint ByteSize;
        internal int TypeId;
        internal int EntryOffset;
    }

    public class AssetsFile
    {
        public AssetsFileMetadata Metadata = new AssetsFileMetadata();
        internal byte[] Data;
        internal long DataOffset;
        private readonly int formatVersion;
        private readonly bool bigEndian;
        private readonly List<AssetFileInfo> assetInfos = new List<AssetFileInfo>();

        internal AssetsFile(byte[] data)
        {
            Data = data;
            formatVersion = (int)ReadBigEndian(data, 8, 4);
            bigEndian = data[16] != 0;
            int pos;
            if (formatVersion >= 22)
            {
                DataOffset = ReadBigEndian(data, 32, 8);
                pos = 48;
            }
            else
            {
                DataOffset = ReadBigEndian(data, 12, 4);
                pos = 20;
            }

            int end = Array.IndexOf(data, (byte)0, pos);
            Metadata.UnityVersion = Encoding.ASCII.GetString(data, pos, end - pos);
            pos = end + 1 + 4;
            if (data[pos] != 0)
                throw new NotSupportedException("Files with type trees are not supported by this stand-in.");
            pos += 1;

            var classIds = new List<int>();
            int typeCount = (int)Read(pos, 4);
            pos += 4;
            for (int i = 0; i < typeCount; i++)
            {
                int classId = (int)Read(pos, 4);
                classIds.Add(classId);
                pos += 4 + 1 + 2 + (classId == 114 ? 16 : 0) + 16;
            }

            int objectCount = (int)Read(pos, 4);
            pos += 4;
            for (int i = 0; i < objectCount; i++)
            {
                pos = (pos + 3) & ~3;
                var info = new AssetFileInfo { EntryOffset = pos, PathId = Read(pos, 8) };
                info.ByteStart = Read(pos + 8, ByteStartSize);
                info.ByteSize = (uint)Read(pos + 8 + ByteStartSize, 4);
                info.TypeId = classIds[(int)Read(pos + 12 + ByteStartSize, 4)];
                assetInfos.Add(info);
                pos += 16 + ByteStartSize;
            }
        }

        // Byte starts in the object table are i64 from format version 22, u32 before.
        private int ByteStartSize
        {
            get { return formatVersion >= 22 ? 8 : 4; }
        }

        public List<AssetFileInfo> GetAssetsOfType(AssetClassID typeId)
        {
            return assetInfos.Where(i => i.TypeId == (int)typeId).ToList();
        }

        public void Write(AssetsFileWriter writer)
        {
            byte[] metadata = new byte[DataOffset];
            Array.Copy(Data, metadata, DataOffset);
            var objects = new MemoryStream();
            foreach (var info in assetInfos)
            {
                byte[] bytes = info.Replacer?.Buffer;
                if (bytes == null)
                {
                    bytes = new byte[info.ByteSize];
                    Array.Copy(Data, DataOffset + info.ByteStart, bytes, 0, info.ByteSize);
                }
                objects.SetLength((objects.Length + 7) & ~7);
                objects.Position = objects.Length;
                WriteInteger(metadata, info.EntryOffset + 8, ByteStartSize, objects.Position, bigEndian);
                WriteInteger(metadata, info.EntryOffset + 8 + ByteStartSize, 4, bytes.Length, bigEndian);
                objects.Write(bytes, 0, bytes.Length);
            }
            long fileSize = DataOffset + objects.Length;
            if (formatVersion >= 22)
                WriteInteger(metadata, 24, 8, fileSize, true);
            else
                WriteInteger(metadata, 4, 4, fileSize, true);
            writer.Write(metadata);
            objects.WriteTo(writer.BaseStream);
        }

        public void Close()
        {
            Data = null;
        }

        internal long Read(int pos, int size)
        {
            return bigEndian ? ReadBigEndian(Data, pos, size) : ReadLittleEndian(Data, pos, size);
        }

        private static long ReadBigEndian(byte[] data, int pos, int size)
        {
            long value = 0;
            for (int i = 0; i < size; i++)
                value = (value << 8) | data[pos + i];
            return size == 4 ? (int)value : value;
        }

        private static long ReadLittleEndian(byte[] data, int pos, int size)
        {
            long value = 0;
            for (int i = size - 1; i >= 0; i--)
                value = (value << 8) | data[pos + i];
            return size == 4 ? (int)value : value;
        }

        private static void WriteInteger(byte[] data, int pos, int size, long value, bool big)
        {
            for (int i = 0; i < size; i++)
                data[pos + (big ? size - 1 - i : i)] = (byte)(value >> (8 * i));
        }
    }

    public class AssetTypeValueField
    {
        internal object Value;
        internal readonly Dictionary<string, AssetTypeValueField> Children = new Dictionary<string, AssetTypeValueField>();

        public AssetTypeValueField this[string name]
        {
            get { return Children[name]; }
        }

        public string AsString
        {
            get { return (string)Value; }
        }
    }

    public class AssetsFileWriter : BinaryWriter
    {
        public AssetsFileWriter(string filePath) : base(File.Create(filePath))
        {
        }
    }

    public class ContentReplacerFromBuffer
    {
        internal readonly byte[] Buffer;

        public ContentReplacerFromBuffer(byte[] buffer)
        {
            Buffer = buffer;
        }
    }

    public class AssetBundleFile
    {
        public AssetBundleBlockAndDirInfo BlockAndDirInfo;

        public List<string> GetAllFileNames()
        {
            throw new NotSupportedException("Asset bundles are not supported by this stand-in.");
        }

        public void Write(AssetsFileWriter writer)
        {
            throw new NotSupportedException("Asset bundles are not supported by this stand-in.");
        }

        public void Close()
        {
        }
    }

    public class AssetBundleBlockAndDirInfo
    {
        public AssetBundleDirectoryInfo[] DirectoryInfos;
    }

    public class AssetBundleDirectoryInfo
    {
        public void SetNewData(AssetsFile assetsFile)
        {
            throw new NotSupportedException("Asset bundles are not supported by this stand-in.");
        }
    }
}
