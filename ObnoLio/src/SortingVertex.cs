/*
 * A serializable 3D point paired with an unsigned index, all set together by the constructor and
 * left as public mutable fields.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
  [Serializable, DataContractAttribute]
  public class SortingVertex {
    public double x;
    public double y;
    public double z;
    public uint index;

    public SortingVertex(double newX, double newY, double newZ, uint newIndex) {

      x = newX;
      y = newY;
      z = newZ;
      index = newIndex;
    }
  }
}
