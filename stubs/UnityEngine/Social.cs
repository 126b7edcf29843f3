// Stand-in for Unity's Social API: the sign-in answers true, on the next frame.
using System;

namespace UnityEngine
{
	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			Player.Later(() => { authenticated = true; callback(true); });
		}
	}

	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
	}
}
