public class SmoothFollowb : SmoothFollowBase
{
}
