public class SmoothFollowc : SmoothFollowBase
{
}
