/*
 * Names two text encodings, Base64 and hexadecimal, for a Skip32 cipher key.
 */
namespace Quariro.Common.Crypt {
	public enum Skip32CipherKeyFormat {
		Base64,
		HexString,
	}
}
