namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The value class for an achievement containing all the defining characteristics of an achievement.
    /// Note that this class is just a value and does not perform any operation on the server.
    /// </summary>
    public class Achievement
    {
        /// <summary>
        /// Steps print as CurrentSteps/TotalSteps, for example steps=3/10, and the type shows as
        /// INCREMENTAL or STANDARD.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[Achievement] id={0}, name={1}, desc={2}, type={3},  revealed={4}, unlocked={5}, steps={6}/{7}",
                Id, Name, Description,
                IsIncremental ? "INCREMENTAL" : "STANDARD",
                IsRevealed,
                IsUnlocked,
                CurrentSteps, TotalSteps);
        }

        /// <summary>
        /// This is a value holder only; fields default to empty strings, false and 0.
        /// </summary>
        public string Id = "";

        public string Description = "";

        public string Name = "";

        public bool IsIncremental = false;

        public bool IsRevealed = false;

        public bool IsUnlocked = false;

        public int CurrentSteps = 0;

        public int TotalSteps = 0;
    }
}
