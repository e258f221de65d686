using System;

/// <summary>
/// Which app open ads a build uses: loaded at all, and shown when the app resumes.
/// </summary>
[Serializable]
public class AdTheme
{
    public bool _AppOpenLoad;

    public bool _AppOpenResumeLoad;
}
