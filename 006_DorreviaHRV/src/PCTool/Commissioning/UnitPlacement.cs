using C1.C1Pdf;

namespace Dorrevia.HRV.PCTool.Commissioning
{
    public enum UnitPlacement
    {
        Attic,
        Wall
    }
}
