public class SmoothFollowa1 : SmoothFollowBase
{
}
