/// <summary>
/// The help text under the info text; it shows its entry the same way.
/// </summary>
public class HelpTextInfo : PredmetInfo {
}
