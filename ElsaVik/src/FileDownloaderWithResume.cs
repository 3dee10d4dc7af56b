/*
 * Downloads one URL to a local file through HttpClient, resuming from the bytes already on disk
 * when the server honours byte ranges. StartDownloadAsync settles the target path, probes headers
 * with GetHeader, and builds a ranged or plain GET. It then hands the response stream to
 * ProcessContentStream, which appends to or recreates the file and reports progress.
 * _destinationPath, _totalBytesDownloaded and isContinue carry state between these steps.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

public class FileDownloaderWithResume
{
    /// <summary>
    /// Raised with a text like "4096 / 8192 Byte" and the completed fraction rounded to three
    /// decimals, such as 0.5; the fraction is 0 when the total size is unknown.
    /// </summary>
    public event Action<string, double> ProgressChanged;

    private readonly string _url;
    private string _destinationPath;
    private string _fileName; //文件名
    private HttpClient _httpClient;
    private long _totalBytesDownloaded;
    private long? _totalFileSize;
    private CancellationTokenSource _cancellationTokenSource;
    /// <summary>
    /// Set only after a ranged request gets a 206 reply; it decides whether the file is appended to
    /// or recreated.
    /// </summary>
    private bool isContinue;//是否继续下载

    public FileDownloaderWithResume(string url, string destinationPath)
    {
        _url = url;
        _destinationPath = destinationPath;
        // These ServicePointManager settings are static, so they apply to the whole process, not
        // just this instance.
        ServicePointManager.DefaultConnectionLimit = 16;
        ServicePointManager.Expect100Continue = true;

        HttpClientHandler handler = new HttpClientHandler()
        {
            Proxy = null,
            UseProxy = false
        };
        _httpClient = new HttpClient(handler)
        {
            Timeout = TimeSpan.FromSeconds(15) // 设置超时时间为15秒
        };
        _cancellationTokenSource = new CancellationTokenSource();
    }


    #region 获取文件名和标头

    /// <summary>
    /// 获取下载文件名
    /// </summary>
    /// <param name="url"></param>
    /// <param name="headers"></param>
    /// <returns></returns>
    public string GetDownloadFileName(string url, HttpContentHeaders headers)
    {
        var name = headers?.ContentDisposition?.FileName?.ToString();
        if (!string.IsNullOrEmpty(name))
        {
            return name;
        }

        return Path.GetFileName(url.Split('?', '#')[0]);
    }

    /// <summary>
    /// 获取请求响应信息标头信息
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public async Task<HttpContentHeaders> GetHeader(string url)
    {
        try
        {
            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Head, url);
            // Asking for bytes 0- lets a range-capable server answer 206 with Content-Range, which
            // StartDownloadAsync takes as the sign that resuming works.
            message.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(0, null);
            var response = await _httpClient.SendAsync(message);
            // A non-success status yields null rather than an exception.
            return response.IsSuccessStatusCode ? response.Content.Headers : null;
        }
        catch (Exception ex)
        {
            throw new Exception("请求内容标头时错误，原因: " + ex.Message);
        }
    }
    #endregion

    public async Task StartDownloadAsync()
    {
        HttpContentHeaders headers = null;
        // A path with no extension is treated as a folder, and the file name from the headers or
        // the URL is joined onto it.
        if (Path.GetExtension(_destinationPath) == string.Empty)
        {
            //1、判断是否有content-Disposition
            headers = await GetHeader(_url);
            var name = new Uri(GetDownloadFileName(_url, headers), UriKind.RelativeOrAbsolute);
            // Quotes are stripped and only the final segment is kept, so a header name cannot add
            // folders to the path.
            var fileName = Path.GetFileName(name.ToString().Replace("\"", ""));
            if (string.IsNullOrWhiteSpace(fileName) || fileName == "." || fileName == "..")
                throw new Exception("无效的下载文件名: " + name);
            _destinationPath = Path.Combine(_destinationPath, fileName);
        }

        //2、需要判断是否读取到本地文件状态，有文件读取下载大小，没有则为空
        if (File.Exists(_destinationPath))
            _totalBytesDownloaded = new FileInfo(_destinationPath).Length;

        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, _url);

        //2、 将下载大小赋给请求标头，断点续传
        isContinue = false;
        // If a 1000 byte partial file exists and the probe shows a larger Content-Length and a
        // Content-Range, the GET sends Range: bytes=1000- and sets isContinue.
        if (_totalBytesDownloaded > 0)
        {
            if (headers == null)
                headers = await GetHeader(_url);

            if (_totalBytesDownloaded >= headers?.ContentLength)
            {
                Console.WriteLine("文件已存在且下载完成");
                return;
            }

            // Missing probe headers or a missing Content-Range both mean the local bytes are
            // discarded and the file is rewritten from the start.
            if (headers?.ContentRange == null)
            {
                Console.WriteLine($"下载源不支持断点重连，将重新下载");
                _totalBytesDownloaded = 0;
            }
            else
            {
                request.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(_totalBytesDownloaded, null);
                isContinue = true;
            }
        }


        using (HttpResponseMessage response = await _httpClient.SendAsync(
                 request, 
                 HttpCompletionOption.ResponseHeadersRead,    //仅方法进程成功响应的标头, 不等待HTTP响应完全完成
                 _cancellationTokenSource.Token))
        {
            response.EnsureSuccessStatusCode(); // 确保请求成功, 否则抛出异常
            // A server may ignore Range and send 200 with the whole file; resetting here makes
            // ProcessContentStream recreate the file instead of appending a second full copy.
            if (isContinue && response.StatusCode != HttpStatusCode.PartialContent)
            {
                isContinue = false;
                _totalBytesDownloaded = 0;
            }

            //3、获取响应头中的文件名
            string resFileName = response.Content.Headers.ContentDisposition?.Name;
            if (!string.IsNullOrEmpty(resFileName))
                _fileName = resFileName;
            else
                _fileName = Path.GetFileName(_url);

            //4、获取文件总大小
            _totalFileSize =response.Content.Headers.ContentRange?.Length ?? response.Content.Headers.ContentLength;

            //5、开始下载
            using (Stream contentStream = await response.Content.ReadAsStreamAsync())
            {
                await ProcessContentStream(_totalFileSize, contentStream);
            }
        }
    }

    /// <summary>
    /// Runs the async download on the thread pool and blocks until it finishes; GetResult rethrows
    /// the original exception rather than an AggregateException.
    /// </summary>
    public void StartDownload()
    {
        Task.Run(StartDownloadAsync).GetAwaiter().GetResult();
    }


    private async Task ProcessContentStream(long? totalDownloadSize, Stream contentStream)
    {
        // Counting starts at the bytes already on disk: resuming at 1000 of 5000 bytes, a first
        // read of 2000 bytes reports 3000, which is 0.6.
        var totalBytesRead = _totalBytesDownloaded;
        byte[] buffer = new byte[8192];     //每次读取流大小
        bool isMoreToRead = true;

        using (FileStream fileStream = new FileStream(_destinationPath, isContinue ? FileMode.Append : FileMode.Create,
            FileAccess.Write, FileShare.None, bufferSize: 8192, useAsync: true))
        {
            do
            {
                int bytesRead = await contentStream.ReadAsync(buffer, 0, buffer.Length, _cancellationTokenSource.Token);
                if (bytesRead == 0)
                {
                    isMoreToRead = false;
                    continue;
                }

                await fileStream.WriteAsync(buffer, 0, bytesRead, _cancellationTokenSource.Token);
                totalBytesRead += bytesRead;
                _totalBytesDownloaded += bytesRead;
                TriggerProgressChanged(totalDownloadSize, totalBytesRead);
            } while (isMoreToRead);
        }
    }

    /// <summary>
    /// 触发下载值
    /// </summary>
    /// <param name="totalDownloadSize"></param>
    /// <param name="totalBytesRead"></param>
    private int progressIndex = 0;
    /// <summary>
    /// Only every second call raises the event, and the counter carries over between downloads on
    /// the same instance.
    /// </summary>
    private void TriggerProgressChanged(long? totalDownloadSize, long totalBytesRead)
    {
        progressIndex++;
        if(progressIndex % 2  != 0) return;

        double percentage = 0;
        if (totalDownloadSize.HasValue)
        {
            percentage = Math.Round((double)totalBytesRead / (double)totalDownloadSize, 3);
        }

        string ressmg = $"{totalBytesRead} / {totalDownloadSize} Byte";
        ProgressChanged?.Invoke(ressmg, percentage);
    }

}
