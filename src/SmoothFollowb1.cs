public class SmoothFollowb1 : SmoothFollowBase
{
}
