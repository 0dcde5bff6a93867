namespace Lorneno.Client.Resources
{
    /// <summary>
    /// Names the assembly that holds the client's string table "Lorneno.Client.Resources.LornenoRes"
    /// (Resources/LornenoRes.resx): the agent, the login panel and the setup wizard open that table
    /// with Assembly.GetAssembly(typeof(CultureProvider)) and read the texts of their error codes
    /// and start-up messages from it.
    /// </summary>
    public class CultureProvider
    {
    }
}
