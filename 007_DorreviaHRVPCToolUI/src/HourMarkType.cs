/*
 * Chooses whether an hour mark shows a number or is left empty.
 */
namespace Dorrevia.HRV.PCToolUI
{
    public enum HourMarkType
    {
        Number,
        Empty
    }
}
