public class SmoothFollow1 : SmoothFollowBase
{
}
