namespace Dorrevia.HRV.PCTool.Wizard
{
    /// <summary>
    /// The Wizard namespace provides classes for managing the HRV Unit Wizard.
    /// </summary>
    class NamespaceDoc
    {
    }
}
