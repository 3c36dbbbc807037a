/*
 * Zero means success, and 100 to 102 name network, response and fatal errors.
 */
namespace Kayac.Lobi.SDK
{
	public enum APIStatusCode {
		Success = 0,
		NetworkError = 100,
		ResponseError = 101,
		FatalError = 102
	};
}
