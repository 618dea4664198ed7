// Stand-in for WelraVan's MD5 component, a COM server that can't be had here: it hashes for
// real, with System.Security.Cryptography.MD5.
using System.Security.Cryptography;
using System.Text;
using WelraVan;

namespace Stubs
{
	public sealed class MD5Component : _xnMD5
	{
		/// <summary>
		/// The MD5 of the value's UTF-8 bytes, as 32 lowercase hex digits; sValue is left as it is.
		/// </summary>
		public string xnMD5(ref string sValue)
		{
			using (MD5 md5 = MD5.Create())
			{
				StringBuilder hash = new StringBuilder(32);
				foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(sValue)))
				{
					hash.Append(b.ToString("x2"));
				}
				return hash.ToString();
			}
		}
	}
}
