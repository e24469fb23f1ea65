namespace NewVRF.Modure
{
    /// <summary>
    /// The same Utils, reachable as Modure.Utils from the NewVRF.Modure classes: every member is
    /// NewVRF.Utils's static state and helpers.
    /// </summary>
    public class Utils : NewVRF.Utils
    {
    }
}
