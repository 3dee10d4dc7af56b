/*
 * Sends an invoice request serial to a local helper process over a named pipe and returns its
 * reply. ConnectToServer first has StartAndCheckProcess launch InvoicePipeServer.exe when no
 * process of that name exists. It then writes one JSON request line, reads one JSON reply line and
 * returns it as a ResultData<string>.
 */
using Newtonsoft.Json;
using ZalleTorModel;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ElsaVik
{
    public class PipeClient
    {
        private System.IO.Pipes.NamedPipeClientStream pipeClient;
        public ResultData<string> ConnectToServer(string fpqqlsh)
        {
            FunLog.Info("数据记录", $"发送自建平台_ 进入{fpqqlsh}");
            var resultData1 = StartAndCheckProcess();
            if (!resultData1.Success)
            {
                FunLog.Info("数据记录", $"发送自建平台_ 检查启动{resultData1.Message}");
                return resultData1;
            }
            // Connects to the pipe named InvoicePipeServer on the local machine ("."), and Connect
            // with no timeout waits until the server accepts.
            pipeClient = new System.IO.Pipes.NamedPipeClientStream(".", "InvoicePipeServer", System.IO.Pipes.PipeDirection.InOut);
            pipeClient.Connect();
            if (!pipeClient.IsConnected)
            {
                FunLog.Info("数据记录", $"发送自建平台_ 检查连接未能成功连接到管道");
                return new ResultData<string>() { Success = false, Message = $"未能成功连接到管道" };
            }
            // The request is a DbModel with the configured connection string, database type and
            // serial, serialized as one line of JSON.
            var modelstr = JsonConvert.SerializeObject(new DbModel() { DbStr = ModelDataParameter.BaseDataSetup.SystemSetup.ConnectionString, DbType = ModelDataParameter.BaseDataSetup.SystemSetup.DataBaseType, Fpqqlsh = fpqqlsh });
            var writer = new System.IO.StreamWriter(pipeClient);
            var reader = new System.IO.StreamReader(pipeClient);

            try
            {
                writer.WriteLine(modelstr);
                writer.Flush();
                // The exchange is one line each way, so the reply must be a single
                // newline-terminated JSON object shaped like ResultData<string>.
                var responseJson = reader.ReadLine();
                var responseData = JsonConvert.DeserializeObject<ResultData<string>>(responseJson);
                FunLog.Info("数据记录", $"发送自建平台_ 接收返回{responseData.Message}");
                return responseData;
            }
            catch (Exception ex)
            {
                FunLog.Info("数据记录", $"发送自建平台_ 异常{ex.Message}");
                return new ResultData<string>() { Success = false, Message = ex.Message };
            }
            finally
            {
                // Disposing the writer and reader also closes the pipe stream they wrap, so each
                // call opens a fresh connection.
                writer.Dispose();
                reader.Dispose();
            }

        }
        /// <summary>
        /// Request body sent to the pipe server, whose property names become the JSON field names.
        /// </summary>
        public class DbModel
        {
            public string Fpqqlsh { get; set; }
            public string DbType { get; set; }
            public string DbStr { get; set; }
        }


        /// <summary>
        /// Matches by process name only, without the .exe extension, across every process on the
        /// machine, so any process with this name counts as running.
        /// </summary>
        public bool IsProcessRunning(string processName)
        {
            // 获取与指定进程名称相关的进程列表
            Process[] processes = Process.GetProcessesByName(processName);

            // 如果列表不为空，则进程正在运行
            return processes.Length > 0;
        }
        public ResultData<string> StartAndCheckProcess()
        {
            try
            {
                string appPath = AppDomain.CurrentDomain.BaseDirectory;
                string serverProcessName = "InvoicePipeServer";
                if (!IsProcessRunning(serverProcessName))
                {
                    ProcessStartInfo psi = new ProcessStartInfo
                    {
                        FileName = $"{appPath }/InvoicePipeServer.exe",
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                        CreateNoWindow = true
                    };
                    // The 200 ms pause gives the new process time to appear before the second
                    // check.
                    Process.Start(psi);
                    // 等待一段时间，以便进程成功启动
                    System.Threading.Thread.Sleep(200);
                }

                // 第二次检查进程是否已启动
                if (IsProcessRunning(serverProcessName))
                {
                    return new ResultData<string>() { Success = true };
                }
                else
                {
                    return new ResultData<string>() { Success = false, Message = $"二次启动失败" };
                }
            }
            catch (Exception ex)
            {
                return new ResultData<string>() { Success = false, Message = ex.Message };
            }

        }
    }
}
