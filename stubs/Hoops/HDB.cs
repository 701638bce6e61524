// Stands in for the native HOOPS 3D toolkit (not available here): the database object, its I/O manager
// and the input handlers. Only the STL importer is present: it reads ASCII and binary STL into a shell
// (shared corners merged) in the segment given by key. Every other format has no importer here, so its
// handler returns InputNotHandled and adds nothing, as the toolkit does when the importer is missing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

public enum HFileInputResult {
  InputOK,
  InputFail,
  InputNotHandled
}

public class HDB {
  private static readonly HIOManager ioManager = new HIOManager();

  public void Init() {
  }

  public static HIOManager GetHIOManager() {
    return ioManager;
  }
}

public class HIOManager {
  /// <summary>Takes the extension with or without its dot ("stl", ".stl").</summary>
  public HInputHandler GetInputHandler(string extension) {
    return new HInputHandler(extension.TrimStart('.').ToLowerInvariant());
  }

  /// <summary>No importer modules are installed, so there is nothing more to register.</summary>
  public void RegisterHandlers() {
  }
}

public class HInputHandlerOptions : IDisposable {
  public bool m_bPRCMergeFaces;

  public void Dispose() {
  }
}

public class HInputHandler {
  private readonly string extension;

  internal HInputHandler(string extension) {
    this.extension = extension;
  }

  public HFileInputResult FileInputByKey(string filename, int key, HInputHandlerOptions options) {
    if (extension != "stl")
      return HFileInputResult.InputNotHandled;
    HOOPS.StandInSegment segment = HCSPINVOKE.SegmentByKey(key);
    if (segment == null)
      return HFileInputResult.InputFail;
    List<float> corners;
    try {
      byte[] data = File.ReadAllBytes(filename);
      corners = IsBinaryStl(data) ? ReadBinary(data) : ReadAscii(data);
    } catch (IOException) {
      return HFileInputResult.InputFail;
    } catch (UnauthorizedAccessException) {
      return HFileInputResult.InputFail;
    } catch (FormatException) {
      return HFileInputResult.InputFail;
    }
    if (corners == null)
      return HFileInputResult.InputFail;

    // Corners with the same coordinates become one shell point.
    Dictionary<string, int> pointIndex = new Dictionary<string, int>();
    List<float> points = new List<float>();
    int[] faces = new int[corners.Count / 9 * 4];
    for (int c = 0; c < corners.Count / 3; c++) {
      float x = corners[3 * c], y = corners[3 * c + 1], z = corners[3 * c + 2];
      string id = x.ToString("R", CultureInfo.InvariantCulture) + " " + y.ToString("R", CultureInfo.InvariantCulture) + " " + z.ToString("R", CultureInfo.InvariantCulture);
      int index;
      if (!pointIndex.TryGetValue(id, out index)) {
        index = points.Count / 3;
        pointIndex[id] = index;
        points.Add(x);
        points.Add(y);
        points.Add(z);
      }
      if (c % 3 == 0)
        faces[c / 3 * 4] = 3;
      faces[c / 3 * 4 + 1 + c % 3] = index;
    }
    HCSPINVOKE.AddShell(segment, points.ToArray(), faces);
    return HFileInputResult.InputOK;
  }

  /// <summary>Binary when the size is exactly the 84-byte header plus 50 bytes per counted triangle.</summary>
  private static bool IsBinaryStl(byte[] data) {
    return data.Length >= 84 && data.Length == 84 + 50L * BitConverter.ToUInt32(data, 80);
  }

  private static List<float> ReadBinary(byte[] data) {
    uint count = BitConverter.ToUInt32(data, 80);
    List<float> corners = new List<float>((int)count * 9);
    for (int t = 0; t < count; t++) {
      int offset = 84 + 50 * t + 12;
      for (int i = 0; i < 9; i++)
        corners.Add(BitConverter.ToSingle(data, offset + 4 * i));
    }
    return corners;
  }

  /// <summary>ASCII STL: "solid", then facets whose "vertex x y z" lines give the corners.</summary>
  private static List<float> ReadAscii(byte[] data) {
    string text = Encoding.ASCII.GetString(data);
    string[] tokens = text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
    if (tokens.Length == 0 || !tokens[0].Equals("solid", StringComparison.OrdinalIgnoreCase))
      return null;
    List<float> corners = new List<float>();
    for (int i = 0; i < tokens.Length; i++) {
      if (!tokens[i].Equals("vertex", StringComparison.OrdinalIgnoreCase))
        continue;
      for (int k = 1; k <= 3; k++)
        corners.Add(float.Parse(tokens[i + k], NumberStyles.Float, CultureInfo.InvariantCulture));
      i += 3;
    }
    if (corners.Count % 9 != 0)
      return null;
    return corners;
  }
}
