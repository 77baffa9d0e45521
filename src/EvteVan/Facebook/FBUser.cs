using System;

namespace EvteVan.Facebook
{
    /// <summary>
    /// One Facebook user of the friend list (an item of FBUserContainer).
    /// </summary>
    [Serializable]
    public class FBUser {
        public string id;
        public string name;
        public string picture;
    }
}
