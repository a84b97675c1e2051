// Stand-in for UnityScript's runtime library (UnityScript.Lang): the array length that BuildingsSpawn reads.
namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(System.Array array) => array.Length;
	}
}
