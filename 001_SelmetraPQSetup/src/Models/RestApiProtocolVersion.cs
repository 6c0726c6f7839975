/*
 * Parses a dotted version string into major, minor and revision, normalizes it, and packs the
 * parts into one number used by IsEqual, IsMinimal, IsHigher and IsLower. The packed form is
 * major*1000000 + minor*1000 + revision, so 5.2.1 becomes 5002001.
 */
using System;

namespace Selmetra.PQSetup.Models
{
    class RestApiProtocolVersion
    {
        int _major;
        int _minor;
        int _revision;
        long _VersionNumber;

        public RestApiProtocolVersion(string protocol=null)
        {
            if (protocol != null)
            {
                try
                {
                    string[] protocolSplit = protocol.Split('.');
                    // TryParse sets 0 on failure. A string with fewer than three parts throws at
                    // the missing index, and the empty catch swallows it, keeping the parts
                    // already read, so "3.7" gives 3.7.0.
                    int.TryParse(protocolSplit[0], out _major);
                    int.TryParse(protocolSplit[1], out _minor);
                    int.TryParse(protocolSplit[2], out _revision);
                }
                catch
                {
                }
            }
            // A null string, or a zero or non-numeric major, ends up as 4.0.0, discarding any
            // minor and revision that parsed.
            if (_major.Equals(0))
            {
                _major = 4;
                _minor = 0; ;
                _revision = 0;
            }
            // This runs after the zero check, so a major of 6 or more becomes 5.0.0; for example,
            // "6.1.0" compares as 5000000.
            if (_major>=6)
            {
                _major = 5;
                _minor = 0; ;
                _revision = 0;
            }               
            _VersionNumber = (_major * 1000000)+(_minor * 1000)+(_revision );
            
        }
        public string ProtocolVersion
        {
            get { return  _major.ToString() + "." + _minor.ToString() + "." + _revision.ToString(); }
        }
        public int Major
        {
            get { return _major; }
        }
        public int Minor
        {
            get { return _minor; }
        }
        public int Revision
        {
            get { return _revision; }
        }



        public Boolean IsEqual(int major, int minor = 0, int revision = 0)
        {
            return _VersionNumber.Equals((long)((major * 1000000) + (minor * 1000) + (revision)));
        }
        /// <summary>
        /// For example, IsMinimal(4, 3) on 5.0.0 is true, since 5000000 &gt;= 4003000.
        /// </summary>
        public Boolean IsMinimal(int major, int minor = 0, int revision = 0)
        {
            return _VersionNumber >= ((major * 1000000) + (minor * 1000) + (revision));
        }
        public Boolean IsHigher(int major, int minor = 0, int revision = 0)
        {
            return _VersionNumber > ((major * 1000000) + (minor * 1000) + (revision));
        }
        public Boolean IsLower(int major, int minor = 0, int revision = 0)
        {
            return _VersionNumber < ((major * 1000000) + (minor * 1000) + (revision));
        }
    }
}
