/*
 * Names three request states, New, Accepted and Declined, stored in a byte.
 */
namespace Mimenia.SDK.SocialPlatforms
{
	public enum RequestState : byte
	{
		New,
		Accepted,
		Declined
	}
}
