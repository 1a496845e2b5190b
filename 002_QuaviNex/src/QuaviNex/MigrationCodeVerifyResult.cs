namespace QuaviNex
{
    /// <summary>
    /// Result of MigrationCode verification
    /// 
    /// </summary>
    public class MigrationCodeVerifyResult : MigrationVerifyResult
    {
        /// <summary>
		/// Constructor.
		/// </summary>
        public MigrationCodeVerifyResult()
        {
        }

        /// <summary>
		/// Constructor.
		/// </summary>
        public MigrationCodeVerifyResult(string json) : base (json)
        {
        }
    }
}
