// The saved game's flags, each stored in GameState.Flags under its own name.
public class Flags
{
    /// <summary>
    /// A name that was never set reads as false, the same as one stored as false. Program's flag
    /// command and the tests write GameState.Flags directly, and those writes are read back here.
    /// </summary>
    public static bool Get(string name)
    {
        bool value;
        return GameState.Flags.TryGetValue(name, out value) && value;
    }

    /// <summary>
    /// Stores the value even when it is false, so the key then shows in GameState.Flags.Keys
    /// although Get and Program's flag listing treat it as unset. It is private, so other code sets
    /// flags through the properties or writes GameState.Flags directly.
    /// </summary>
    static void Set(string name, bool value)
    {
        GameState.Flags[name] = value;
    }

    /// <summary>
    /// Each property's string matches its own name, so Flags.X and GameState.Flags["X"] are one
    /// value. A property renamed without its string, or a typo in the string, would read a
    /// different key, which is false unless something sets it.
    /// </summary>
    public static bool DropsyHasPlacedDrawing { get { return Get("DropsyHasPlacedDrawing"); } set { Set("DropsyHasPlacedDrawing", value); } }
    public static bool DropsyHasPlacedSock { get { return Get("DropsyHasPlacedSock"); } set { Set("DropsyHasPlacedSock", value); } }
    public static bool MousyRescued { get { return Get("MousyRescued"); } set { Set("MousyRescued", value); } }
    public static bool DropsyHasMiracleCake { get { return Get("DropsyHasMiracleCake"); } set { Set("DropsyHasMiracleCake", value); } }
    public static bool BirdyAskedForHelp { get { return Get("BirdyAskedForHelp"); } set { Set("BirdyAskedForHelp", value); } }
    public static bool DropsyHasTakenJob { get { return Get("DropsyHasTakenJob"); } set { Set("DropsyHasTakenJob", value); } }
    public static bool DropsyCanEnterRCV { get { return Get("DropsyCanEnterRCV"); } set { Set("DropsyCanEnterRCV", value); } }
    public static bool MineUsedCrank1 { get { return Get("MineUsedCrank1"); } set { Set("MineUsedCrank1", value); } }
    public static bool MineUsedCrank2 { get { return Get("MineUsedCrank2"); } set { Set("MineUsedCrank2", value); } }
    public static bool JunkSoupFinished { get { return Get("JunkSoupFinished"); } set { Set("JunkSoupFinished", value); } }
    public static bool PoliceChase { get { return Get("PoliceChase"); } set { Set("PoliceChase", value); } }
    public static bool HuggedSpaceMom { get { return Get("HuggedSpaceMom"); } set { Set("HuggedSpaceMom", value); } }
    public static bool HuggedDrummer { get { return Get("HuggedDrummer"); } set { Set("HuggedDrummer", value); } }
    public static bool HuggedVocalist { get { return Get("HuggedVocalist"); } set { Set("HuggedVocalist", value); } }
    public static bool HuggedBassist { get { return Get("HuggedBassist"); } set { Set("HuggedBassist", value); } }
    public static bool HuggedSadTree { get { return Get("HuggedSadTree"); } set { Set("HuggedSadTree", value); } }
    public static bool JunkHelperHasSkeleton { get { return Get("JunkHelperHasSkeleton"); } set { Set("JunkHelperHasSkeleton", value); } }
    public static bool DropsyHasLiveFish { get { return Get("DropsyHasLiveFish"); } set { Set("DropsyHasLiveFish", value); } }
    public static bool HuggedCop { get { return Get("HuggedCop"); } set { Set("HuggedCop", value); } }
    public static bool HuggedFlowerGirl { get { return Get("HuggedFlowerGirl"); } set { Set("HuggedFlowerGirl", value); } }
    public static bool HuggedPreacher { get { return Get("HuggedPreacher"); } set { Set("HuggedPreacher", value); } }
    public static bool HuggedAlien { get { return Get("HuggedAlien"); } set { Set("HuggedAlien", value); } }
    public static bool PlacedStatuePiece4 { get { return Get("PlacedStatuePiece4"); } set { Set("PlacedStatuePiece4", value); } }
    /// <summary>
    /// The gameplay tests set this by hand as well as through the scooter; while it is unset, a hug
    /// on the guard leaves HuggedAirportGuard false.
    /// </summary>
    public static bool AttachedRascalTyre { get { return Get("AttachedRascalTyre"); } set { Set("AttachedRascalTyre", value); } }
    public static bool HuggedAirportGuard { get { return Get("HuggedAirportGuard"); } set { Set("HuggedAirportGuard", value); } }
    public static bool ShowedAirportGuardTyre { get { return Get("ShowedAirportGuardTyre"); } set { Set("ShowedAirportGuardTyre", value); } }
    public static bool DropsyHasOpenedTollbooth { get { return Get("DropsyHasOpenedTollbooth"); } set { Set("DropsyHasOpenedTollbooth", value); } }
    /// <summary>
    /// The edge-case test expects exactly this key in GameState.Flags.Keys after an unhandled use,
    /// so its presence, even with the value false, matters there.
    /// </summary>
    public static bool TollboothOpen { get { return Get("TollboothOpen"); } set { Set("TollboothOpen", value); } }
    public static bool FedAlien { get { return Get("FedAlien"); } set { Set("FedAlien", value); } }
    public static bool DropsyHasRings { get { return Get("DropsyHasRings"); } set { Set("DropsyHasRings", value); } }
}
