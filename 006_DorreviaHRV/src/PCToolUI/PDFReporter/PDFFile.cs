// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Data;
using System.Drawing;
namespace Dorrevia.HRV.PCToolUI.PDFReporter
{
    public class PDFFile
    {
        public enum Alignment { Left, Right, Center, CheckBox }
        public Font BREAD_TEXT_FONT = new Font(FontFamily.GenericSansSerif, 10);
        public Font TABLE_TEXT_FONT = new Font(FontFamily.GenericSansSerif, 9);
        public bool ShowTableGrid { get; set; }
        public bool ShowTableHeaders { get; set; }
        public float Top { get; set; }
        public float GetWidth() { return 0; }
        public void AddSpacing(float spacing) { }
        public void AddText(string text, Font font, Alignment alignment) { }
        public void AddText(string text, Font font, float x, Alignment alignment, float spacing) { }
        public void AddText(string text, Font font, float x, Alignment alignment, float spacing, float width) { }
        public void AddTable(DataTable table, float a, float x) { }
        public void DrawRectangle(float x, float width, float height) { }
        public void DrawLine(float x1, float y1, float x2, float y2) { }
        public void AddImage(Image image, Alignment alignment, float scale) { }
        public void SetHeaderImage(Image image, Alignment alignment) { }
        public void SetFooterImage(Image image, Alignment alignment) { }
        public void SetHeaderText(string text, Font font, Alignment alignment, Brush brush) { }
        public void Save(string fileName) { }
    }
}
