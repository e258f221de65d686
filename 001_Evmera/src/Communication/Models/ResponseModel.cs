/*
 * Base reply shape: every derived reply model inherits an errors array.
 */
namespace Evmera.Communication.Models
{
	internal abstract class ResponseModel
	{
		public ErrorMessageModel[] errors { get; set; }
	}
}
