// Part of the DSOFile stand-in: reads named streams of an OLE compound file (structured storage:
// sectors chained through the FAT, small streams in the mini stream through the mini FAT).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DSOFile
{
    internal class CompoundFile
    {
        private const uint EndOfChain = 0xFFFFFFFE;
        private static readonly byte[] Signature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

        private byte[] data_;
        private int sectorSize_;
        private int miniSectorSize_;
        private uint miniStreamCutoff_;
        private List<uint> fat_ = new List<uint>();
        private List<uint> miniFat_ = new List<uint>();
        private byte[] directory_;
        private byte[] miniStream_;

        /// <summary>The file as a compound file, or null when it is none.</summary>
        public static CompoundFile TryOpen(string path)
        {
            try
            {
                byte[] data = File.ReadAllBytes(path);
                if (data.Length < 512)
                    return null;
                for (int i = 0; i < Signature.Length; i++)
                    if (data[i] != Signature[i])
                        return null;
                CompoundFile file = new CompoundFile();
                file.Load(data);
                return file;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void Load(byte[] data)
        {
            data_ = data;
            sectorSize_ = 1 << BitConverter.ToUInt16(data, 0x1E);
            miniSectorSize_ = 1 << BitConverter.ToUInt16(data, 0x20);
            uint firstDirectorySector = BitConverter.ToUInt32(data, 0x30);
            miniStreamCutoff_ = BitConverter.ToUInt32(data, 0x38);
            uint firstMiniFatSector = BitConverter.ToUInt32(data, 0x3C);
            uint firstDifatSector = BitConverter.ToUInt32(data, 0x44);
            uint numDifatSectors = BitConverter.ToUInt32(data, 0x48);

            List<uint> fatSectors = new List<uint>();
            for (int i = 0; i < 109; i++)
                fatSectors.Add(BitConverter.ToUInt32(data, 0x4C + 4 * i));
            uint difat = firstDifatSector;
            for (uint n = 0; n < numDifatSectors && difat < EndOfChain; n++)
            {
                int offset = SectorOffset(difat);
                int perSector = sectorSize_ / 4 - 1;
                for (int i = 0; i < perSector; i++)
                    fatSectors.Add(BitConverter.ToUInt32(data, offset + 4 * i));
                difat = BitConverter.ToUInt32(data, offset + 4 * perSector);
            }
            foreach (uint sector in fatSectors)
            {
                if (sector >= EndOfChain)
                    continue;
                int offset = SectorOffset(sector);
                for (int i = 0; i < sectorSize_ / 4 && offset + 4 * i + 4 <= data.Length; i++)
                    fat_.Add(BitConverter.ToUInt32(data, offset + 4 * i));
            }

            directory_ = ReadChain(firstDirectorySector, fat_, sectorSize_, null, long.MaxValue);
            byte[] miniFat = firstMiniFatSector < EndOfChain ? ReadChain(firstMiniFatSector, fat_, sectorSize_, null, long.MaxValue) : new byte[0];
            for (int i = 0; i + 4 <= miniFat.Length; i += 4)
                miniFat_.Add(BitConverter.ToUInt32(miniFat, i));
            // The root entry's chain is the mini stream.
            miniStream_ = ReadChain(BitConverter.ToUInt32(directory_, 0x74), fat_, sectorSize_, null, (long)BitConverter.ToUInt64(directory_, 0x78));
        }

        /// <summary>The bytes of the stream named name anywhere in the file, or null.</summary>
        public byte[] ReadStream(string name)
        {
            for (int entry = 0; entry + 128 <= directory_.Length; entry += 128)
            {
                int nameLength = BitConverter.ToUInt16(directory_, entry + 0x40);
                if (directory_[entry + 0x42] != 2 || nameLength < 2 || nameLength > 64)
                    continue;
                string entryName = Encoding.Unicode.GetString(directory_, entry, nameLength - 2);
                if (entryName != name)
                    continue;
                uint start = BitConverter.ToUInt32(directory_, entry + 0x74);
                long size = (long)(BitConverter.ToUInt64(directory_, entry + 0x78) & 0xFFFFFFFF);
                if (size < miniStreamCutoff_)
                    return ReadChain(start, miniFat_, miniSectorSize_, miniStream_, size);
                return ReadChain(start, fat_, sectorSize_, null, size);
            }
            return null;
        }

        private int SectorOffset(uint sector)
        {
            return (int)((sector + 1) * (uint)sectorSize_);
        }

        private byte[] ReadChain(uint start, List<uint> table, int size, byte[] source, long length)
        {
            MemoryStream result = new MemoryStream();
            uint sector = start;
            int guard = 0;
            while (sector < EndOfChain && result.Length < length && guard++ <= table.Count)
            {
                int offset = source == null ? SectorOffset(sector) : (int)(sector * (uint)size);
                byte[] from = source ?? data_;
                int count = (int)Math.Min(size, Math.Min(from.Length - offset, length - result.Length));
                if (count <= 0)
                    break;
                result.Write(from, offset, count);
                sector = sector < table.Count ? table[(int)sector] : EndOfChain;
            }
            return result.ToArray();
        }
    }

    /// <summary>
    /// Part of the DSOFile stand-in: reads one section of an OLE property set stream into
    /// property id -> value (strings, numbers, booleans, dates; a FILETIME under id 10 of the
    /// first section, the editing time, as a TimeSpan) and, when asked, its name dictionary.
    /// </summary>
    internal static class PropertySetReader
    {
        public static void Read(byte[] stream, int sectionIndex, Dictionary<uint, object> values, Dictionary<uint, string> names)
        {
            try
            {
                int numSections = BitConverter.ToInt32(stream, 24);
                if (sectionIndex >= numSections)
                    return;
                int section = BitConverter.ToInt32(stream, 28 + 20 * sectionIndex + 16);
                int count = BitConverter.ToInt32(stream, section + 4);
                int codePage = 1252;
                for (int i = 0; i < count; i++)
                {
                    uint id = BitConverter.ToUInt32(stream, section + 8 + 8 * i);
                    int offset = section + BitConverter.ToInt32(stream, section + 12 + 8 * i);
                    if (id == 1)
                        codePage = BitConverter.ToUInt16(stream, offset + 4);
                }
                for (int i = 0; i < count; i++)
                {
                    uint id = BitConverter.ToUInt32(stream, section + 8 + 8 * i);
                    int offset = section + BitConverter.ToInt32(stream, section + 12 + 8 * i);
                    if (id == 0)
                    {
                        if (names != null)
                            ReadDictionary(stream, offset, codePage, names);
                        continue;
                    }
                    object value = ReadValue(stream, offset, codePage, sectionIndex == 0 && id == 10);
                    if (value != null)
                        values[id] = value;
                }
            }
            catch (Exception)
            {
                // A damaged property set gives what was read before the damage.
            }
        }

        private static object ReadValue(byte[] stream, int offset, int codePage, bool isDuration)
        {
            ushort type = BitConverter.ToUInt16(stream, offset);
            int at = offset + 4;
            switch (type)
            {
                case 2: return (int)BitConverter.ToInt16(stream, at);
                case 3: return BitConverter.ToInt32(stream, at);
                case 19: return (int)BitConverter.ToUInt32(stream, at);
                case 4: return BitConverter.ToSingle(stream, at);
                case 5: return BitConverter.ToDouble(stream, at);
                case 11: return BitConverter.ToInt16(stream, at) != 0;
                case 30: return ReadString(stream, at + 4, BitConverter.ToInt32(stream, at), codePage);
                case 31: return Encoding.Unicode.GetString(stream, at + 4, 2 * BitConverter.ToInt32(stream, at)).TrimEnd('\0');
                case 64:
                    long ticks = BitConverter.ToInt64(stream, at);
                    if (isDuration)
                        return new TimeSpan(ticks);
                    if (ticks <= 0)
                        return null;
                    return DateTime.FromFileTime(ticks);
            }
            return null;
        }

        private static void ReadDictionary(byte[] stream, int offset, int codePage, Dictionary<uint, string> names)
        {
            int count = BitConverter.ToInt32(stream, offset);
            int at = offset + 4;
            for (int i = 0; i < count; i++)
            {
                uint id = BitConverter.ToUInt32(stream, at);
                int length = BitConverter.ToInt32(stream, at + 4);
                at += 8;
                if (codePage == 1200)
                {
                    names[id] = Encoding.Unicode.GetString(stream, at, 2 * length).TrimEnd('\0');
                    at += (2 * length + 3) & ~3;
                }
                else
                {
                    names[id] = ReadString(stream, at, length, codePage);
                    at += length;
                }
            }
        }

        private static string ReadString(byte[] stream, int at, int length, int codePage)
        {
            Encoding encoding;
            try
            {
                encoding = codePage == 1200 ? Encoding.Unicode : Encoding.GetEncoding(codePage);
            }
            catch (Exception)
            {
                encoding = Encoding.GetEncoding(28591);
            }
            return encoding.GetString(stream, at, length).TrimEnd('\0');
        }
    }
}
