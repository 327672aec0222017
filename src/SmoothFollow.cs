public class SmoothFollow : SmoothFollowBase
{
}
