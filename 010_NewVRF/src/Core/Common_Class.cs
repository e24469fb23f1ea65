namespace NewVRF
{
    /// <summary>
    /// The data folder the launcher was started with (empty when none) and the data file's path.
    /// </summary>
    public class Common_Class
    {
        public static string _DataFolder = "";
        public static string _DataPath = "";
    }
}
