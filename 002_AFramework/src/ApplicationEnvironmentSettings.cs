using UnityEngine;

/// <summary>
/// The ids this build's environment uses for its services.
/// </summary>
public class ApplicationEnvironmentSettings : SingletonMonoBehaviour<ApplicationEnvironmentSettings>
{
    public string APP_OPEN_ID;
}
