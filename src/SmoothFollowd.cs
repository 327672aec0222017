public class SmoothFollowd : SmoothFollowBase
{
}
