namespace Assets._Scripts
{
    /// <summary>
    /// CheckAch and GoogleService each hold one; the scripts call no member of it.
    /// </summary>
    public class GameCenter
    {
    }
}
