namespace Evmera.Utility.RenderPipeline
{
    /// <summary>
    /// The render pipeline the application uses, sent with the hardware model.
    /// </summary>
    public struct RenderPipelineData
    {
        public RenderPipelineData(string type, string version)
        {
            this.type = type;
            this.version = version;
        }

        public string type { get; }

        public string version { get; }
    }
}
