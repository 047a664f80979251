using Devart.Data.Oracle;

namespace Mouse
{
    /// <summary>
    /// An Oracle client home as the connect pages list it. It stands for the home's name,
    /// which is what ConnectParams.Home keeps.
    /// </summary>
    public class ToadOracleHome
    {
        private readonly OracleHome mHome;

        public ToadOracleHome(OracleHome home)
        {
            mHome = home;
        }

        public OracleHome Home { get { return mHome; } }
        public string Name { get { return mHome.Name; } }
        public string Path { get { return mHome.Path; } }
        public bool DefaultHome { get { return mHome.IsDefault; } }

        public override bool Equals(object obj)
        {
            ToadOracleHome other = obj as ToadOracleHome;
            // A plain string is compared by name, so a home can be matched against the name kept
            // in ConnectParams.Home. A null or any other object gives null, which matches only a
            // home with a null Name.
            string name = other != null ? other.Name : obj as string;
            return string.Equals(Name, name, System.StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Names are upper-cased to agree with the case-insensitive Equals. A null Name hashes
            // the same as an empty one.
            return (Name ?? string.Empty).ToUpperInvariant().GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
