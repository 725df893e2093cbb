// Stand-in for the Android host (Java.Lang, Android.*).
using System;

namespace Java.Lang
{
	public class Object : IDisposable
	{
		public Object()
		{
		}

		public Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
		{
		}

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Releases nothing here, unlike Xamarin.Android, where disposing frees the Java peer
		/// reference.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}
	}
}

namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
	}
}

namespace Android.App
{
	public class Activity
	{
	}
}

namespace Android.Net
{
	public class Uri
	{
		string uriString;

		public static Uri Parse(string uriString) => new Uri { uriString = uriString };

		public override string ToString() => uriString;
	}
}

namespace Android.Widget
{
	public class FrameLayout
	{
		public FrameLayout(App.Activity context)
		{
		}
	}
}
