// Stands in for the native HOOPS 3D toolkit (not available here): its stream file reader and writer.
// The stand-in writes its own simple binary format, not the toolkit's: the open segment with its
// shells and subsegments, so a file it wrote reads back into the open segment as the same shells.
// Layout (little-endian): "HSFSTANDIN" + version int 1, then one segment record:
//   name (length-prefixed string), shell count, per shell: point count, 3 floats per point,
//   face list length, face list ints; subsegment count, then each subsegment record.
using System;
using System.IO;
using HOOPS;

public class HCSSTREAM {
  private const string Magic = "HSFSTANDIN";
  private const int Version = 1;

  public static TK_Status HTK_Write_Stream_File(string filename) {
    try {
      lock (HCSPINVOKE.Lock) {
        using (BinaryWriter writer = new BinaryWriter(File.Create(filename))) {
          writer.Write(Magic.ToCharArray());
          writer.Write(Version);
          WriteSegment(writer, HCSPINVOKE.Current);
        }
      }
      return TK_Status.TK_Complete;
    } catch (IOException) {
      return TK_Status.TK_Error;
    } catch (UnauthorizedAccessException) {
      return TK_Status.TK_Error;
    }
  }

  private static void WriteSegment(BinaryWriter writer, StandInSegment segment) {
    writer.Write(segment.Name);
    int shells = segment.Items.FindAll(i => i.Data is StandInShell).Count;
    writer.Write(shells);
    foreach (StandInItem item in segment.Items) {
      StandInShell shell = item.Data as StandInShell;
      if (shell == null)
        continue;
      writer.Write(shell.Points.Length / 3);
      foreach (float f in shell.Points)
        writer.Write(f);
      writer.Write(shell.Faces.Length);
      foreach (int i in shell.Faces)
        writer.Write(i);
    }
    writer.Write(segment.Children.Count);
    foreach (StandInSegment child in segment.Children)
      WriteSegment(writer, child);
  }

  /// <summary>Reads a file written by HTK_Write_Stream_File into the open segment.</summary>
  public static TK_Status HTK_Read_Stream_File(string filename) {
    try {
      lock (HCSPINVOKE.Lock) {
        using (BinaryReader reader = new BinaryReader(File.OpenRead(filename))) {
          if (new string(reader.ReadChars(Magic.Length)) != Magic || reader.ReadInt32() != Version)
            return TK_Status.TK_Error;
          reader.ReadString();
          ReadContents(reader, HCSPINVOKE.Current);
        }
      }
      return TK_Status.TK_Complete;
    } catch (IOException) {
      return TK_Status.TK_Error;
    } catch (UnauthorizedAccessException) {
      return TK_Status.TK_Error;
    }
  }

  private static void ReadContents(BinaryReader reader, StandInSegment into) {
    int shells = reader.ReadInt32();
    for (int s = 0; s < shells; s++) {
      float[] points = new float[3 * reader.ReadInt32()];
      for (int i = 0; i < points.Length; i++)
        points[i] = reader.ReadSingle();
      int[] faces = new int[reader.ReadInt32()];
      for (int i = 0; i < faces.Length; i++)
        faces[i] = reader.ReadInt32();
      HCSPINVOKE.AddShell(into, points, faces);
    }
    int children = reader.ReadInt32();
    for (int c = 0; c < children; c++)
      ReadContents(reader, HCSPINVOKE.Subsegment(into, reader.ReadString()));
  }
}
