public enum RunPhase
{
    Running = 0,
    Phase1 = 1,
    Phase2 = 2,
    Phase3 = 3,
    // where the spell checker shows
    NoSpellChecker = Running,
    TopSpellChecker = Phase1,
    BottomSpellChecker = Phase2,
}
