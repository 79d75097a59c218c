namespace LordaLix.TranslatorTool.Strings
{
    /// <summary>
    /// The translator's texts: its ResourceManager is built on this type and reads the embedded
    /// LordaLix.TranslatorTool.Strings.Strings resources.
    /// </summary>
    internal class Strings
    {
    }
}
