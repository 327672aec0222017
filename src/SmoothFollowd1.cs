public class SmoothFollowd1 : SmoothFollowBase
{
}
