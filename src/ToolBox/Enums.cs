namespace TestingTools.ToolBox
{
    /// <summary>
    /// An empty class that declares no members.
    /// </summary>
    class Enums
    {
    }
}
