/*
 * Builds a small arithmetic challenge with operands from 1 to 8, shows it in a label and keeps the
 * answer, encrypted with EncryptSys, in a hidden label. StartWork must run first: it binds the
 * page, the question label, the answer label and the input box, and picks one of eight operators
 * in symbol or Chinese-word form. Creat fills the labels only while the answer label is empty, so
 * an existing question is kept. Check compares the trimmed input with the decrypted answer; on a
 * mismatch it clears the label and builds a new question.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Security;
namespace dorralor
{
	/// <summary>
	/// PanguYZM 验证码类
	/// </summary>
	public class PanguYZM2
    {
        #region 变量
        System.Web.UI.Page Mypage;
        System.Web.UI.WebControls.Label yzm;
        System.Web.UI.WebControls.TextBox sinput;
        System.Web.UI.WebControls.Label answerLabel;

        /// <summary>
        /// Four operations, each in symbol form and Chinese-word form; the word forms also print
        /// their operands as Chinese numerals.
        /// </summary>
        char[] mychar = new char[8] { '+', '×', '－', '÷', '加', '乘', '减', '除' };
		private string fu="";
		/// <summary>
		/// Plain answer set by Creat; Check and GetValue read the encrypted answer label instead of
		/// this field.
		/// </summary>
		public string Value="";
        #endregion
		
        #region 开始工作

        public void StartWork(System.Web.UI.Page page, System.Web.UI.WebControls.Label questionLabel, System.Web.UI.WebControls.Label answerLabel, System.Web.UI.WebControls.TextBox inputBox)
        {
            Random random = new Random();
            Mypage = page;
            yzm = questionLabel;
            this.sinput = inputBox;
            // Next(8) returns 0 to 7, so any of the eight operators can be picked, and it stays
            // fixed for this instance.
            fu = mychar[random.Next(8)].ToString();
            this.answerLabel = answerLabel;

        }

        #endregion
		
		
        #region 建立验证码
		
		public void Creat()
        {			
			// A non-empty answer label means a question is pending, so calling Creat again does
			// not replace the question or its answer.
			if(this.answerLabel.Text=="")
			{
				Random random = new Random();
				// Next(1,9) excludes the upper bound, so each operand is 1 to 8.
				int firstint=random.Next (1,9);
				int  secondint=random.Next(1,9);
				// Indexed by operand value; index 0 is never reached because operands start at 1.
				string[] chinese={"零","一","二","三","四","五","六","七","八","九"};
			    if(fu=="+")
				{
					Value=System.Convert.ToString(firstint + secondint);
					yzm.Text=firstint.ToString() + fu+secondint.ToString()+" =\u8bf7\u586b\u5199\u5728\u4e0b\u9762\u7684\u6846\u5185:";
					
				}
				if(fu=="加")
				{
					Value=System.Convert.ToString(firstint + secondint);
					yzm.Text  = chinese[firstint] + "\u52a0" + chinese[secondint] + "=\u8bf7\u586b\u5199\u5728\u4e0b\u9762\u7684\u6846\u5185:";
				}
				if(fu=="÷")
				{
					// Division is built backwards from a product so the answer is whole; for
					// example, operands 3 and 4 show 12÷4 and expect 3.
					Value=System.Convert.ToString(firstint);
					yzm.Text=(firstint * secondint) + fu+secondint.ToString()+"\u8bf7\u586b\u5199\u5728\u4e0b\u9762\u7684\u6846\u5185:";					
				}
				if(fu=="除")
				{
					Value=System.Convert.ToString(firstint);
					yzm.Text=(firstint * secondint) + "\u9664"+secondint.ToString()+"\u8bf7\u586b\u5199\u5728\u4e0b\u9762\u7684\u6846\u5185:";										
				}
				if(fu=="－")
				{
					// The larger operand goes first so the answer is never negative; for example,
					// operands 2 and 7 show 7－2 and expect 5.
					if(firstint>=secondint)
					{
						Value=System.Convert.ToString(firstint - secondint);
						yzm.Text=firstint.ToString() + fu+secondint.ToString()+"\u8bf7\u586b\u5199\u5728\u4e0b\u9762\u7684\u6846\u5185:";
					}
					else
					{
						Value=System.Convert.ToString(secondint - firstint);
						yzm.Text=secondint.ToString() + fu+firstint.ToString()+"\u8bf7\u586b\u5199\u5728\u4e0b\u9762\u7684\u6846\u5185:";
					}
				}
			if(fu=="×")
				{
					Value=System.Convert.ToString(firstint * secondint);
					yzm.Text=firstint.ToString() + fu+secondint.ToString()+"\u8bf7\u586b\u5199\u5728\u4e0b\u9762\u7684\u6846\u5185:";					
				}
				if(fu=="乘")
				{
					Value=System.Convert.ToString(firstint * secondint);
					yzm.Text=chinese[firstint] + "\u4e58" + chinese[secondint]+"\u8bf7\u586b\u5199\u5728\u4e0b\u9762\u7684\u6846\u5185:";										
				}
				if(fu=="减")
				{
					if(firstint>=secondint)
					{
						Value=System.Convert.ToString(firstint - secondint);
						yzm.Text=chinese[firstint] + "\u51cf" + chinese[secondint]+"\u8bf7\u586b\u5199\u5728\u4e0b\u9762\u7684\u6846\u5185:";
					}
					else
					{
						Value = System.Convert.ToString(secondint - firstint);
						yzm.Text  = chinese[secondint] + "\u51cf" + chinese[firstint] + "\u8bf7\u586b\u5199\u5728\u4e0b\u9762\u7684\u6846\u5185:";
					}
				}
				// The label is hidden from the rendered page; its encrypted text is what Check and
				// GetValue later decrypt.
				answerLabel.Visible=false;
				answerLabel.Text=MySecurity.EncryptSys(Value);			
			}
        }
		#endregion 

        /// <summary>
        ///  检查验证码 
        /// </summary>
        /// <returns>true|false</returns>
        public bool Check()
        {
            // This is an exact string match, and only the input is trimmed; an answer of "12"
            // accepts " 12 " but not "012".
            if(sinput.Text.Trim() == MySecurity.DecryptSys(answerLabel.Text))
			{
				return true;
			}
			else
			{				
				// Clearing the label is required, otherwise the guard in Creat would keep the old
				// question; the operator stays the one StartWork chose.
				answerLabel.Text="";
				Creat();//不相等重新生成验证码
				return false;
			}
        }

        /// <summary>
        /// Decrypts the answer label, so it gives the current answer even when Creat did not run in
        /// this instance.
        /// </summary>
        public string GetValue()
        {
            return MySecurity.DecryptSys(answerLabel.Text);
        }
		

    }
}
