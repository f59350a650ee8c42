/*
 * Turns an object into one separator-joined text line by reading its public properties through
 * reflection, appends that line to FileName using FileOperator's retrying WriteLine, and can parse
 * such a line back into an existing object. FileName must be set before Write is called. Separator
 * defaults to a comma and must be the same for writing and reading, because both directions pair
 * fields with properties only by position, in the order reflection returns the properties.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RenderServer.Utility
{

	/// <summary>
	/// CSVファイルの各項目を指定オブジェクトに書込むクラスです
	/// </summary>
	/// <typeparam name="T">レコードの型</typeparam>
	public class CsvWriter<T>
	{
		/// <summary>
		/// Csv区切り
		/// </summary>
		public char Separator{ get; set; }
		/// <summary>
		/// ファイル名
		/// </summary>
		public string FileName{ get; set; }

        /// <summary>
		/// コンストラクタ
		/// </summary>
		public CsvWriter()
        {
            Separator = ',';
        }

        /// <summary>
        /// Csv出力
        /// </summary>
        /// <param name="ev">出力するレコード</param>
        public void Write(T ev)
        {
            // The line is built once, before any attempt. WriteLine then appends it, tried up to 3
            // times 500 ms apart. Non-critical exceptions are swallowed between tries, so a
            // persistent failure shows up here only as false.
            if (!FileOperator.TryFileOperation(FileOperator.WriteLine,this.FileName,this.ToCsvFields(ev)))
            {
                throw new InvalidOperationException(string.Format("Failed WriteLine({0}).", FileName));
            }
        }

        /// <summary>
        /// Csv出力用文字
        /// </summary>
        /// <param name="ev">出力するレコード</param>
        /// <returns>Csv行</returns>
        public string ToCsvFields(T ev)
        {
            PropertyInfo[] pis = ev.GetType().GetProperties();

            StringBuilder sb = new StringBuilder();
            // A null property value appends no text of its own.
            foreach (object f in pis.Select(f => f.GetValue(ev, null)))
            {
                if (sb.Length > 0)
                {
                    sb.Append(Separator);
                }

                //カンマ無視
                if (f != null)
                {
                    sb.Append(f.ToString());
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 各項目を指定のオブジェクトに格納する
        /// </summary>
        /// <param name="ev">格納先のレコード</param>
        /// <param name="csvrec">Csv行</param>
        public void FromCsvFields(ref T ev, string csvrec)
        {
            PropertyInfo[] pis = ev.GetType().GetProperties();

            IEnumerator em = csvrec.Split(Separator).GetEnumerator();
            em.Reset();

            foreach (PropertyInfo f in pis)
            {
                em.MoveNext();
                if (em.Current != null)
                {
                    string src = em.Current.ToString();

                    object dist = null;

                    if (f.PropertyType.IsEnum)
                    {
                        FieldInfo[] fis = f.PropertyType.GetFields();

                        // Enum text must equal a member name exactly, including case. If no member
                        // matches, dist stays null.
                        foreach (FieldInfo fs in fis.Where(fs => src == fs.Name))
                        {
                            dist = fs.GetValue(f.PropertyType);
                        }
                    }
                    else if (f.PropertyType == typeof(int?))
                    {
                        int num;
                        // Text that does not parse, such as an empty field, leaves the nullable
                        // int as null.
                        if (int.TryParse(src, out num))
                        {
                            dist = num;
                        }
                    }
                    else
                    {
                        // Other types go through Convert.ChangeType, which parses text for
                        // DateTime or numbers using the current culture.
                        dist = Convert.ChangeType(em.Current, f.PropertyType);
                    }

                    f.SetValue(ev, dist, null);
                }
            }
        }

	}
}
