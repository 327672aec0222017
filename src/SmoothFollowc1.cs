public class SmoothFollowc1 : SmoothFollowBase
{
}
