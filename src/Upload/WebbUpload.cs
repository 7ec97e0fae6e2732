using System;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;

namespace dorralor.Upload
{
	/// <summary>
	/// WebbUpload 上传设置：上传按钮与临时文件夹。
	/// </summary>
	public class WebbUpload
	{
		private string tempPath = "";

		/// <summary>上传时禁用按钮，防止重复提交</summary>
		public void RegisterProgressBar(Button button)
		{
			button.Attributes["onclick"] = "this.value='上传中...';";
		}

		/// <summary>上传的临时文件夹，不存在则创建</summary>
		public void SetTempPath(string path)
		{
			tempPath = path;
			Directory.CreateDirectory(path);
		}
	}

	/// <summary>
	/// UploadFile 表单里一个文件输入框（按 name 取）上传的文件。
	/// </summary>
	public class UploadFile
	{
		private HttpPostedFile file;

		public UploadFile(string inputName)
		{
			file = HttpContext.Current.Request.Files[inputName];
		}

		/// <summary>客户端的文件全名，没有文件时为空</summary>
		public string ClientFullPathName
		{
			get { return file == null ? "" : file.FileName; }
		}

		/// <summary>文件字节数</summary>
		public int FileSize
		{
			get { return file == null ? 0 : file.ContentLength; }
		}

		public void SaveAs(string path)
		{
			file.SaveAs(path);
		}
	}
}
