namespace Talteno.Valid49.BO
{
    /// <summary>The logged-in user and the module chosen at login.</summary>
    public class DataSession
    {
        public WebuserControl User { get; set; }
        public string Menu { get; set; }
    }
}
