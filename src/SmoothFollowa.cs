public class SmoothFollowa : SmoothFollowBase
{
}
