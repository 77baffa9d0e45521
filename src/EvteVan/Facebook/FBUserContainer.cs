using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using UnityEngine;

using EvteVan.Facebook;

namespace EvteVan.Facebook
{
    /// <summary>
    /// Represent a FBUser container.
    /// </summary>
    [Serializable]
    [XmlRoot("FBUserCollection")]
    public class FBUserContainer {

        /// <summary>
        /// List of FBUser.
        /// </summary>
        [XmlArray("FBUsers")]
        [XmlArrayItem("FBUser")]
        public FBUser[] FBUsers;

        /// <summary>
        /// Save to player prefs.
        /// </summary>
        public void Save() {
            // Stored as one XML string under the key "FBUsers". Each save replaces the previous
            // list.
            XmlSerializer ser = new XmlSerializer(typeof(FBUserContainer));
            StringWriter textWriter = new StringWriter();
            ser.Serialize(textWriter, this);
            PlayerPrefs.SetString("FBUsers", textWriter.ToString());
            Debug.Log(textWriter.ToString());
        }

        /// <summary>
        /// Load from player prefs.
        /// </summary>
        /// <returns>Object loaded from player prefs.</returns>
        public static FBUserContainer Load() {
            // Reads the same key that Save writes. The stored XML root must be FBUserCollection
            // for deserialization to match.
            XmlSerializer ser = new XmlSerializer(typeof(FBUserContainer));
            return ser.Deserialize(new StringReader(PlayerPrefs.GetString("FBUsers"))) as FBUserContainer;
        }
    }

}
