
/*
 * Lists the two placements a unit can have during commissioning: attic or wall.
 */
namespace Dorrevia.HRV.PCTool.Commissioning
{
    public enum UnitPlacement
    {
        Attic,
        Wall
    }
}
