using System.Linq;

namespace Dorrevia.HRV.PCTool.WeekProgram
{
    /// <summary>
    /// The WeekProgram namespace provides classes for using data storage 
    /// mechanisms to manage HRV week programs. It allows operations such
    /// as reading the week program from the unit, editing the week program
    /// and saving the week program to the unit.
    /// </summary>
    class NamespaceDoc
    {
    }
}
