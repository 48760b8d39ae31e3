namespace Elmerio.TD.ToolUI.Controls
{
    /// <summary>
    /// The themes the IDE passes by number as the editor's second argument.
    /// </summary>
    public enum SalTheme
    {
        Light = 0,
        Dark = 1
    }
}
