/*
 * Response carrying nothing beyond the fields of ResponseModel.
 */
namespace Evmera.Communication.Models
{
    internal class DefaultResponseModel : ResponseModel
    {
    }
}
