/*
 * Parses a migration verification response into a migration token, the source UUID and the source
 * x_uid, plus a Balance built from the same JSON string, so balance fields are read from the top
 * level of that response. Read-only properties expose the parsed values.
 */
using System.Collections;
using GGLVendor;

namespace QuaviNex
{
    /// <summary>
    /// Respond of MigrationAccount verification
	/// 
    /// </summary>
	public class MigrationVerifyResult : PluginObjectBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public MigrationVerifyResult() {}

        /// <summary>
		/// Constructor.
		/// </summary>
		public MigrationVerifyResult(string json)
        {
            mJsonData = MiniJSON.JsonDecode(json) as Hashtable;
            mMigrationToken = mJsonData[KEY_MIGRATION_TOKEN] as string;
            mSourceUUID = mJsonData[KEY_SOURCE_UUID] as string;
            mSourceXUID = mJsonData[KEY_SOURCE_XUID] as string;
            mBalance = new Balance(json);
        }

        /// <summary>
        /// These keys are protected and static rather than const, so subclasses see the same key
        /// names.
        /// </summary>
        protected static string KEY_MIGRATION_TOKEN = "migration_token";
        protected static string KEY_SOURCE_UUID = "src_uuid";
        protected static string KEY_SOURCE_XUID = "src_x_uid";

        public string migrationToken { get { return mMigrationToken; } }
        public string sourceUUID { get { return mSourceUUID; } }
        public string sourceXUID { get { return mSourceXUID; } }
        public Balance balance { get { return mBalance; } }

        protected string mMigrationToken;
        protected string mSourceUUID;
        protected string mSourceXUID;
        protected Balance mBalance;
	}
}
