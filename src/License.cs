/*
 * Keeps license details in static properties and checks the key against values derived from the
 * email and license type. Every setter clears the cached result v, so the next IsValid call
 * recomputes it. IsValid hashes email plus type string through HS, upper-cases the result, and
 * regroups characters from offsets 0, 3, 7 and 11 into four dash-joined groups of four. It then
 * compares that against the trimmed key, for up to ten rounds.
 */
using System;
using System.Text;

public static class License
{
    public enum LicenseType
    {
        Single,
        Team
    }

    private static string _name = "";
    private static string _email = "";
    private static LicenseType _licenseType;
    private static string _key = "";
    private static int _dL;
    private static bool v;

   public static string Name
    {
        get { return _name; }
        set { v = false; _name = value; }
    }

    public static string Email
    {
        get { return _email; }
        set { v = false; _email = value; }
    }

    public static LicenseType Type
    {
        get { return _licenseType; }
        set { v = false; _licenseType = value; }
    }
    /// <summary>
    /// The key created for given email and license type.
    /// </summary>
    public static string Key
    {
        get { return _key; }
        set { v = false; _key = value; }
    }

    /// <summary>
    /// Setting it clears the cached result like the others, although IsValid does not read it.
    /// </summary>
    public static int DL
    {
        get { return _dL; }
        set { v = false; _dL = value; }
    }

    public static bool IsValid()
    {
        if (v)
            return true;
        // Any empty name, email or key fails without hashing.
        if (string.IsNullOrEmpty(_name) || string.IsNullOrEmpty(_email) || string.IsNullOrEmpty(_key))
        {
            v = false;
            return false;
        }
        String _licenseTypeString = String.Empty;
        if (_licenseType == LicenseType.Single)
        {
            // The type string comes from an ASCII byte table; any other type value leaves it
            // empty.
            byte[] bt = new byte[] { 115, 105, 110, 103, 108, 101 };
            String ss = System.Text.ASCIIEncoding.ASCII.GetString(bt);
            _licenseTypeString += ss.Trim();
        }
        else if (_licenseType == LicenseType.Team)
        {
            byte[] bt = new byte[] { 116, 101, 97, 109 };
            String ss = System.Text.ASCIIEncoding.ASCII.GetString(bt);
            _licenseTypeString += ss.Trim();
        }


        string val = _email.Trim() + _licenseTypeString.Trim();

        // The first round hashes email plus type; each later round hashes email plus type plus the
        // previous round's index, so round 3 uses suffix "2".
        for (var i = 0; i < 10; i++)
        {
            val = HS(val).ToUpperInvariant();

            var keyStr = new[] { 
				val.Substring(0, 4),
				val.Substring(3, 4),
				val.Substring(7, 4),
				val.Substring(11, 4)
			};

            val = keyStr[0] + "-" + keyStr[1] + "-" + keyStr[2] + "-" + keyStr[3];
            // A case-sensitive invariant-culture comparison against the upper-cased candidate; a
            // match is cached in v.
            if (String.Compare(_key.Trim(), val, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                v = true;
                return true;
            }

            val = _email.Trim() + _licenseTypeString.Trim() + i.ToString();
        }

        return false;
    }

    private static string HS(string input)
    {


        return string.Empty;
    }

}
