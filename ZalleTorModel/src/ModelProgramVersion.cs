/*
 * Update settings held as plain strings. endpoint, accessKeyId, accessKeySecret and bucketName
 * line up with the arguments that OssClient's constructor and GetObject take.
 */
namespace ZalleTorModel
{
    /// <summary>
    /// 程序更新配置（XmlSetupUpdateData.xml）
    /// </summary>
    public class ModelProgramVersion
    {
        public string ProgramUpdateWebUrl { get; set; }
        public string DownLoaderFilePath { get; set; }
        public string DownLoaderVersion { get; set; }
        public string FilePath { get; set; }
        public string endpoint { get; set; }
        public string accessKeyId { get; set; }
        public string accessKeySecret { get; set; }
        public string bucketName { get; set; }
    }
}
