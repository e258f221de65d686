using System;

// Placeholder until issue 4 (Level session) lands EventController: only the members the
// stick-clash mode calls.
public static class EventController
{
    public static Action ChageProssessBarFight;
    public static Action ChageProssessBarSkin;
}
