namespace Evmera.Communication.Models
{
    internal struct ErrorMessageModel
    {
        public int code { get; set; }
        public string detail { get; set; }

        public override string ToString()
        {
            // Fills the ERROR_ON_CODE template with code as argument zero and detail as argument
            // one.
            return string.Format(StringConstants.ERROR_ON_CODE, code, detail);
        }
    }
}
