using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Sample
{
    /// <summary>
    /// Grid column whose cells hold an int percentage and draw it as a progress bar with centred
    /// text.
    /// </summary>
    public class DataGridViewProgressColumn : DataGridViewImageColumn
    {
        public DataGridViewProgressColumn()
        {
            CellTemplate = new DataGridViewProgressCell();
        }

    }

    class DataGridViewProgressCell : DataGridViewImageCell
    {
        // Used to make custom cell consistent with a DataGridViewImageCell
        static Image emptyImage;
        static DataGridViewProgressCell()
        {
            // A single 1x1 transparent bitmap shared by every cell, handed to the image-cell base
            // class in place of a real image.
            emptyImage = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }
        public DataGridViewProgressCell()
        {
            // The cell value is an int, not the Image the base class expects.
            this.ValueType = typeof(int);
        }

        // Method required to make the Progress Cell consistent with the default Image Cell. 
        // The default Image Cell assumes an Image as a value, although the value of the Progress Cell is an int.
        protected override object GetFormattedValue(object value,
                                    int rowIndex, ref DataGridViewCellStyle cellStyle,
                                    TypeConverter valueTypeConverter,
                                    TypeConverter formattedValueTypeConverter,
                                    DataGridViewDataErrorContexts context)
        {
            return emptyImage;
        }


        /// <summary>
        /// Only values from 0 to 100 draw a bar and text; any other value leaves just the
        /// background and border.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The method below will paint all cell elements (background, border, content)
            //   except for the content, because we'll paint it ourselves.
            base.Paint(g, clipBounds, cellBounds, rowIndex, cellState, value,
                formattedValue, errorText, cellStyle, advancedBorderStyle, 
                paintParts & ~DataGridViewPaintParts.ContentForeground);

            // Obtain the current progress.
            int progressVal = Convert.ToInt32(value);
            // If the progress is within the 0-100 range, we can calculate the progress level.
            if (progressVal >= 0 && progressVal <= 100)
            {
                // calculate the percentage of the progress
                float percentage = (float)progressVal / 100.0f;

                // The frame is inset 4 px at the sides and 2 px at the top and bottom. In a 108 px
                // wide cell the frame is 100 px wide.
                Rectangle borderRect = new Rectangle(
                    cellBounds.Left + 4,
                    cellBounds.Top + 2,
                    cellBounds.Width - 8,
                    cellBounds.Height - 4);

                // The fill sits 1 px inside the frame and scales with the value. In a 108 px cell
                // at 50 %, it is (108 - 10) * 0.5 = 49 px wide.
                Rectangle progressRect = new Rectangle(
                    cellBounds.Left + 5,
                    cellBounds.Top + 3,
                    (int)((cellBounds.Width - 10) * percentage),
                    cellBounds.Height - 6);
                // Draw the progress bar and the text
                if (ProgressBarRenderer.IsSupported)
                {
                    ProgressBarRenderer.DrawHorizontalBar(g, borderRect);
                    ProgressBarRenderer.DrawHorizontalChunks(g, progressRect);
                }
                else
                {
                    // Fallback drawing for when visual styles are unavailable.
                    g.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(163, 189, 242))),
                        borderRect);
                    g.FillRectangle(new SolidBrush(Color.FromArgb(163, 189, 242)),
                        progressRect);
                }
                // The text follows the selection colours so it stays readable on a selected row.
                SolidBrush textBrush = (cellState & DataGridViewElementStates.Selected) != 0 ? new SolidBrush(cellStyle.SelectionForeColor) : new SolidBrush(cellStyle.ForeColor);

                string progressText = String.Empty;
                if (progressVal >= 0) progressText = progressVal.ToString() + "%";
                else progressText = "Failed";
                

                // The text is measured so it can be centred in both directions, e.g. "42%".
                Size sizeText = TextRenderer.MeasureText(progressText, cellStyle.Font);
                g.DrawString(progressText, cellStyle.Font,
                    textBrush,
                    cellBounds.Left + (cellBounds.Width - sizeText.Width) / 2,
                    cellBounds.Top + (cellBounds.Height - sizeText.Height) / 2);
            }
        }
    }
}
