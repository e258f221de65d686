/// <summary>
/// The player's profile for the session: the progress of the game, such as the energy a boss has.
/// </summary>
public static class ProfileManager
{
    public static GameSetup gameSetup = new GameSetup();

    public class GameSetup
    {
        public ProfileProgress profile_progress = new ProfileProgress();
    }

    public class ProfileProgress
    {
        public float progress_boss_has_energy;
    }
}
