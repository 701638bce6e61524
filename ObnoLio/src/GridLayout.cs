using System.Collections;

namespace ObnoLio
{
    /// <summary>
    /// Lays parts out on sheets of XNum by YNum cells, ZNum sheets deep: part i of the ordered
    /// list goes to x = i % XNum, y = (i / XNum) % YNum, z = i / (XNum * YNum).
    /// </summary>
    public class GridLayout : Layout
    {
        private int xNum;
        private int yNum;
        private int zNum;

        public GridLayout(int inXNum, int inYNum, int inZNum)
        {
            xNum = inXNum;
            yNum = inYNum;
            zNum = inZNum;
        }

        public GridLayout(ArrayList inOrderedPartsList, int inXNum, int inYNum, int inZNum)
            : this(inXNum, inYNum, inZNum)
        {
            orderedPartsList = (ArrayList)inOrderedPartsList.Clone();
        }

        public int XNum { get { return xNum; } }
        public int YNum { get { return yNum; } }
        public int ZNum { get { return zNum; } }

        public int CurrentHighlightedX { get; set; }
        public int CurrentHighlightedY { get; set; }
        public int CurrentHighlightedZ { get; set; }

        /// <summary>
        /// The part in cell (x, y, z), or null for an empty or outside cell.
        /// </summary>
        public Part this[int x, int y, int z]
        {
            get
            {
                if (x < 0 || y < 0 || z < 0 || x >= xNum || y >= yNum || z >= zNum)
                    return null;
                int index = (z * yNum + y) * xNum + x;
                if (index >= orderedPartsList.Count)
                    return null;
                return (Part)orderedPartsList[index];
            }
        }

        /// <summary>
        /// The cell of part; x, y and z stay as given when the part is not in the layout.
        /// </summary>
        public void GetPartXYZ(Part part, ref int x, ref int y, ref int z)
        {
            int index = orderedPartsList.IndexOf(part);
            if (index < 0 || xNum == 0 || yNum == 0)
                return;
            x = index % xNum;
            y = (index / xNum) % yNum;
            z = index / (xNum * yNum);
        }

        /// <summary>
        /// Moves the highlight to the cell of part, when the part is in the layout.
        /// </summary>
        public void SetHighlightedXYZ(Part part)
        {
            int x = CurrentHighlightedX, y = CurrentHighlightedY, z = CurrentHighlightedZ;
            GetPartXYZ(part, ref x, ref y, ref z);
            CurrentHighlightedX = x;
            CurrentHighlightedY = y;
            CurrentHighlightedZ = z;
        }
    }
}
