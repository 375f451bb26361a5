// Stand-in for the phone's share sheet, which is not part of this code: prints what would be shared.
using System;

/// <summary>
/// Shares a link; here it only says what would be shared.
/// </summary>
public static class SocialNetworks {

	public static void ShareURL (string title, string url)
	{
		Console.WriteLine ("SocialNetworks: share \"" + title + "\" " + url);
	}
}
