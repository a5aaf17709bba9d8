/*
 * Helpers for a Brazilian-localized application. They turn fixed code/label tables (yes/no, person
 * type, states, months) into key-value lists for combo boxes, filter and zero-pad strings, and
 * encode or decode text by character substitution. They also convert between dd/MM/yyyy and
 * yyyy-MM-dd text and between pt-BR and dot-decimal number text, and fill in fallbacks for empty
 * values. Most conversions catch exceptions and return a default (empty string, zero,
 * DateTime.MinValue or default DateTime) instead of throwing. Two helpers act on live controls:
 * one registers a focus script on an ASP.NET page, the other fills a WinForms ComboBox from an
 * OleDb table.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Globalization; 
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

namespace ClassFenteTro {
    public class Comp {

    public string Substring(string var, int len)
        {
            // Trims before measuring, so surrounding spaces never count toward len, e.g. "  abcdef
            // " with len 4 gives "abcd"; a shorter trimmed value is returned whole.
            if (var.Trim().Length > len) return var.Trim().Substring(0, len);
            else return var.Trim();
        }

    // método com dados para salvar no banco
    public String[,] SN() {
        // Each row is {stored code, label}; aCombo uses column 0 as the key and column 1 as the
        // value.
        String[,] data = {
                {"S","Sim"},
                {"N","Não"}
            };
        return data;
    }

    public String[,] FJ()
    {
        String[,] data = {
                {"F","Física"},
                {"J","Jurídica"}
            };
        return data;
    }

    public String[,] UF()
    {
        // Both columns hold the same state abbreviation, so the key and the displayed text
        // coincide.
        String[,] data = {
                {"AC","AC" },
                {"AL","AL" },
                {"AM","AM" },
                {"AP","AP" },
                {"BA","BA" },
                {"CE","CE" },
                {"DF","DF" },
                {"ES","ES" },
                {"GO","GO" },
                {"MA","MA" },
                {"MG","MG" },
                {"MS","MS" },
                {"MT","MT" },
                {"PA","PA" },
                {"PB","PB" },
                {"PE","PE" },
                {"PI","PI" },
                {"PR","PR" },
                {"RJ","RJ" },
                {"RN","RN" },
                {"RO","RO" },
                {"RR","RR" },
                {"RS","RS" },
                {"SC","SC" },
                {"SE","SE" },
                {"SP","SP" },
                {"TO","TO" }
            };
        return data;
    }

    public String[,] Meses()
        {
            // Two-digit, zero-padded month numbers, matching the MM part handled by date_ansi and
            // date_port.
            String[,] var =
            {
        {"01","01"},
        {"02","02"},
        {"03","03"},
        {"04","04"},
        {"05","05"},
        {"06","06"},
        {"07","07"},
        {"08","08"},
        {"09","09"},
        {"10","10"},
        {"11","11"},
        {"12","12"}
    };
            return var;
        }

    /// <summary>
    /// Walks the rows in order, pairing column 0 with column 1, e.g. SN() yields ("S","Sim") then
    /// ("N","Não"); any columns past index 1 are ignored.
    /// </summary>
    public List<KeyValuePair<string, string>> aCombo(String[,] var) {
      List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
      for (int i=0; i<var.GetLength(0); i++) {
        items.Add(new KeyValuePair<string, string>(var[i,0], var[i,1]));
      }
      return items;
    }

    /// <summary>
    /// Static, so every Comp instance draws from one shared generator rather than seeding its own.
    /// </summary>
    private static Random _random = new Random();

    public string RandomNumber(int min, int max) {
      // generates a random number between the min and max, both included
      return _random.Next(min, max + 1).ToString();
    }

    public void SetFocus(System.Web.UI.Control control)
    {
        // Find the Form control
        System.Web.UI.Control parent = control.Parent;
        // Climbs the parent chain to the enclosing HtmlForm, whose ClientID the script needs to
        // address the field as document.<form>[name].
        while(!(parent is HtmlForm))
            parent = parent.Parent;

        // Use a StringBuilder object to build a JavaScript function that
        // will focus on the control
    System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append("\r\n<script language='JavaScript'>\r\n");
        sb.Append("<!--\r\n");
        sb.Append("function SetFocus()\r\n");
        sb.Append("{\r\n");
        sb.Append("\tdocument.");
        sb.Append(parent.ClientID);
        sb.Append("['");
        // UniqueID is the name attribute ASP.NET renders for the input, which is what the form's
        // element collection is indexed by.
        sb.Append(control.UniqueID);
        sb.Append("'].focus();\r\n");
        sb.Append("}\r\n");
        sb.Append("window.onload = SetFocus;\r\n");
        sb.Append("// -->\r\n");
        sb.Append("</script>");
        
        // Register the startup script with the page
        control.Page.ClientScript.RegisterClientScriptBlock(GetType(), "SetFocus", sb.ToString());
    }
        
		/// <summary>
		/// Keeps only the characters 0-9 in their original order, e.g. "123.456-78" gives
		/// "12345678"; empty input gives "".
		/// </summary>
		public string FiltraNumeros(string var) {
			String numeros="0123456789";
			String sNumero="";
			String retorno="";
			int iTam =var.Length;

			for (int iCont =0; iCont < iTam; iCont++) {
					sNumero = var.Substring(iCont, 1);
					if (numeros.LastIndexOf(sNumero) >= 0)
						retorno += sNumero;
			}
			return retorno;
		}

		/// <summary>
		/// Same scan as FiltraNumeros but keeps plain ASCII letters only, so accented letters are
		/// dropped, e.g. "João" gives "Joo".
		/// </summary>
		public string FiltraLetras(string var) {
			String letras="ABCDEFGHIJKLMNOPQRSTUVXYWZabcdefghijklmnopqrstuvxywz";
			String sLetra="";
			String retorno="";
			int iTam =var.Length;

			for (int iCont =0; iCont < iTam; iCont++) {
					sLetra = var.Substring(iCont, 1);
					if (letras.LastIndexOf(sLetra) >= 0)
						retorno += sLetra;
			}
			return retorno;
		}

		/// <summary>
		/// Each character's index in sAlfabeto selects the character at the same index in sTemp.
		/// Both tables hold the same 77 distinct characters in different orders. Characters not in
		/// sAlfabeto, such as spaces or accented letters, are skipped, so the result can be shorter
		/// than the input.
		/// </summary>
		public string Codifica(string senha) {
				String sAlfabeto = "0123456789!@#$%^&*()_+QWERTYUIOPASDFGHJKL:;ZXCVBNM?qwertyuiopasdfghjklzxcvbnm";
				String sTemp     = "GHJBNM?qwiopasdfghertyujklnm0123zxcvb45WERT9!@#678$KL:;ZXCV%^&*()_+QYUIOPASDF";
				String sRetorno = "";
				int iTam = senha.Trim().Length;

				for (int iCont = 0; iCont < iTam; iCont++) {
					int iPos = sAlfabeto.LastIndexOf(senha.Substring(iCont, 1));
					if (iPos >= 0) {
						sRetorno = sRetorno + sTemp.Substring(iPos, 1);
					}
				}
				return sRetorno;
		} // fim do método codifica
		
		/// <summary>
		/// Uses Codifica's two tables swapped, so Decodifica(Codifica(s)) returns s when s contains
		/// only characters from Codifica's sAlfabeto.
		/// </summary>
		public string Decodifica(string senha) {
				String sAlfabeto = "GHJBNM?qwiopasdfghertyujklnm0123zxcvb45WERT9!@#678$KL:;ZXCV%^&*()_+QYUIOPASDF";
				String sTemp     = "0123456789!@#$%^&*()_+QWERTYUIOPASDFGHJKL:;ZXCVBNM?qwertyuiopasdfghjklzxcvbnm";
				String sRetorno = "";
				int iTam = senha.Trim().Length;

				for (int iCont = 0; iCont < iTam; iCont++) {
					int iPos = sAlfabeto.LastIndexOf(senha.Substring(iCont, 1));
					if (iPos >= 0) {
						sRetorno = sRetorno + sTemp.Substring(iPos, 1);
					}
				}
				return sRetorno;
		} // fim do método decodifica

		private static String GetExceptionType(Exception ex) 
		{
			string exceptionType = ex.GetType().ToString();            
			// Keeps the text after the last dot of the full type name, e.g.
			// "System.FormatException" becomes "FormatException".
			return exceptionType.Substring(exceptionType.LastIndexOf('.') + 1);			
		}

		/// <summary>
		/// Converts a string to a decimal, using the specifed number format information.
		/// If an error occurs, zero is returned.
		/// </summary>
		/// <param name="numericStr">The string to be converted to a decimal.</param>
		/// <param name="provider">The number format information to use in the 
		/// conversion.</param>
		/// <returns>The decimal value corresponding to a string.</returns>
		private static decimal ConvertToDecimal(string numericStr, 
			IFormatProvider provider) 
		{
			decimal number = 0;

			try 
			{
				// Parsing follows the separators in provider; RealToDecimal supplies comma
				// decimals and dot grouping.
				number =  Convert.ToDecimal(numericStr, provider);
			} // end of try
			catch (Exception ex) 
        {}

			return number;
		}

		public string date_ansi(string data) { 
			// converte data de formato brasileiro para universal
			string dia = data.Substring(0,2);
			// Purely positional: day at index 0, month at 3, year at 6, whatever the separators
			// are; input shorter than 10 characters throws.
			string mes = data.Substring(3,2);
			string ano = data.Substring(6,4);
			
			return ano + "-" + mes + "-" + dia;
		}

		public string date_port(string data) { 
			// converte data de universal para brasileiro
			string ano = data.Substring(0,4);
			// Reverses date_ansi's layout: year at 0, month at 5, day at 8.
			string mes = data.Substring(5,2);
			string dia = data.Substring(8,2);

			return dia + "/" + mes + "/" + ano;
		} // fim do método date_port

		public string hoje() { 
			// data em formato brasileiro
			return DateTime.Now.ToString("dd/MM/yyyy");
		} // fim do método hoje

		public string hoje(string pad) {
			string ret = pad.ToLower();
			// Any pad other than "ansi", in any letter case, falls back to the Brazilian format.
			switch(ret) {
				case "ansi": return DateTime.Now.ToString("yyyy-MM-dd");
				default: return DateTime.Now.ToString("dd/MM/yyyy");
			}
		} // fim do hoje

		public string timestamp() { 
			return DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss");
		}
	
		public string agora() { 
			return DateTime.Now.ToString("HH:mm");
		} // fim do método agora

		public string def(string x, string y) {
			// Both null and "" count as missing, while whitespace-only text is kept, e.g.
			// def(null,"x") gives "x" but def(" ","x") gives " ".
			if (x == null) { x = ""; }
			if (x.Equals("")) { x = y; }
			return x;
		}

		public decimal def(decimal x, decimal y) {
			// Zero counts as missing, so def(0, 5) gives 5; a zero x is always replaced by y.
			if (x == 0) { x = y; }
			return x;
		}

		public int def(int x, int y) {
			if (x == 0) { x = y; }
			return x;
		}

		public DateTime def(DateTime x, DateTime y) {
			return x;
		}
		
		public string dolar(string x) {
			if (x == null) { x = ""; }
			// Null or blank becomes "0"; every comma then becomes a dot, e.g. "1,5" gives "1.5".
			if (x.Trim().Length == 0) { x = "0"; }
			return Regex.Replace(x, ",", ".");
		}
		
		public string dolar(decimal dec) {
			string x = dec.ToString("N", new CultureInfo("en-US"));
			// en-US "N" gives two decimals with comma grouping, and the commas are removed, e.g.
			// 1234.5 gives "1,234.50" then "1234.50".
			return Regex.Replace(x, ",", "");
		} // fim do método dólar
		
		public string ToUpper(string var) { // caixaalta
			string x="";
			try {
				if (var == null) { var=""; };
				x = var.ToUpper(new CultureInfo("pt-BR"));
			} catch(Exception erro) {}
			return x;
		} // fim do método caixaalta

		public DateTime StringToDate(string x) { // data do string
			DateTime d = DateTime.MinValue;
			try {
				// yyyy-MM-dd text is detected by dashes at indexes 4 and 7 and rearranged to
				// dd/MM/yyyy, dropping anything after the day, before parsing with pt-BR rules.
				// Null, short or unparseable input leaves DateTime.MinValue.
				if ( (x.Substring(4,1).Equals("-")) && (x.Substring(7,1).Equals("-")) ) {
					x = x.Substring(8,2) + "/" + x.Substring(5,2) + "/" + x.Substring(0,4);	
				}
				d = Convert.ToDateTime(x, new CultureInfo("pt-BR"));
			} catch(Exception e) {}
			return d;
		}

		public string DateToString(DateTime x) { // string da data (dd/MM/yyyy)
			string s = "";
			try {
				s = x.ToString("dd/MM/yyyy");
			} catch(Exception e) {}
			return s;
		}

		public int Month(DateTime x) { // mês da data
			int m=0;
			try {
				m = x.Month;
			} catch(Exception e) {}
			return m;
		}

		public int Year(DateTime x) { // ano da data
			int m=0;
			try {
				m = x.Year;
			} catch(Exception e) {}
			return m;
		}

		public int Day(DateTime x) { // dia da data
			int m=0;
			try {
				m = x.Day;
			} catch(Exception e) {}
			return m;
		}

		public string DayOfWeek(DateTime x) { // dia da semana
			string m="";
			try {  
				m = x.DayOfWeek.ToString();
			} catch(Exception e) {}
			return m;
		}

		public DateTime DateEOF(DateTime x) { // data de fim do mês
			DateTime m;
			// First of the month, plus one month, minus one day gives the last day, e.g. February
			// of a leap year gives day 29; the time of day is not kept.
			m = new DateTime(x.Year, x.Month, 1).AddMonths(1).AddDays(-1);
			return m;
		}
		public DateTime DateBOF(DateTime x) { // data de início do mês
			// The time of day is dropped along with the day.
			DateTime m = new DateTime(x.Year, x.Month, 1);
			return m;
		}

		public DateTime MakeDate(Int16 ano, Int16 mes, Int16 dia) { // monta a data
			DateTime m;
			m = new DateTime();
			try { 
				// An impossible combination such as month 13 or day 31 of April is caught, and the
				// default DateTime (year 1, midnight) is returned.
				m = new DateTime(ano,mes,dia,0,0,0);
			} catch (Exception e) {}
			return m;
		}

		public string MakeDate(DateTime x) { // monta a data por extenso
			string sRetorno = "";
			try {
				CultureInfo culture = new CultureInfo("pt-BR"); // Make a CultureInfo.
			
				DateTimeFormatInfo dateInfo = culture.DateTimeFormat; // Make a DateTimeFormatInfo.
				int iDia = x.Day;

				int iAno = x.Year;
				// pt-BR month and weekday names come back lower-case, so ToTitleCase capitalizes
				// them before formatting "<Weekday>, <day> de <Month> de <year>", with the day
				// unpadded.
				string sMes = culture.TextInfo.ToTitleCase(dateInfo.GetMonthName(x.Month));
				string sSemana = culture.TextInfo.ToTitleCase(dateInfo.GetDayName(x.DayOfWeek));
                string sData = String.Format("{0}, {1} de {2} de {3}",
					sSemana, iDia, sMes, iAno);
					sRetorno = sData;
			} catch (Exception e) {}
			return sRetorno;
		}

		public string DecimalToReal(decimal dec) {
			string x="";
			try {
				// pt-BR "N" gives dot grouping and two comma decimals, e.g. 1234.5 gives
				// "1.234,50".
				x = dec.ToString("N", new CultureInfo("pt-BR"));
			} catch (Exception e) {}
			return x;
		}

		public decimal RealToDecimal(string x) {
	        NumberFormatInfo numberFormatInfo = new NumberFormatInfo(); 
            numberFormatInfo.NumberDecimalSeparator = ",";
            numberFormatInfo.NumberGroupSeparator = ".";
            numberFormatInfo.NumberGroupSizes = new int[] { 3 };     
			// Text like "1.234,50" gives 1234.50; text that cannot be parsed yields 0 through
			// ConvertToDecimal.
			decimal number = ConvertToDecimal(x, numberFormatInfo);
			return number;
		}

		public string zeroesq(string val, int max) {         
            if (val == null) { val=""; }   
			// Length is measured on the trimmed value, but zeros are prefixed to the untrimmed
			// one; values already at or over max come back unchanged, e.g. ("42", 5) gives
			// "00042".
			while (val.Trim().Length < max) {
				val = "0" + val;
			}
			return val;
		}

		public string zeroesq(int val, int max) {          
          string c_val = Convert.ToString(val).Trim();  
			// Longer values are not cut, e.g. (7, 3) gives "007" and (12345, 3) gives "12345".
			while (c_val.Length < max) {
				c_val = "0" + c_val;
			}
			return c_val;
		}
   
   public void populaItem(ComboBox cb, OleDbConnection cn, string table, string cod, string nom, string def) {
      int k=0;
      try {
       // Reads every row of the table sorted by the display column, binds the result to the combo,
       // then selects the row whose cod text equals def.
       string strSQL = "SELECT * FROM " + table + " ORDER BY " + nom;
       OleDbDataAdapter cmd = new OleDbDataAdapter(strSQL,cn);
       DataSet ds = new DataSet();
       cmd.Fill(ds);

       DataTable dt = ds.Tables[0];
       cb.DataSource = dt;
       cb.DisplayMember = nom;
       cb.ValueMember = cod;
       foreach (DataRow dr in ds.Tables[0].Rows) {
         // k advances once per row in the bound table's order, so it matches the combo's item
         // index; if several rows match def, the last one stays selected.
         if (dr[cod].ToString().Equals(def)) { cb.SelectedIndex=k; }
         k++;
       }
      } catch (OleDbException err) {
         // Errors are shown in a message box and not rethrown, so the combo may be left empty or
         // partly set up.
         MessageBox.Show(err.Message);
      } catch (Exception err) {
         MessageBox.Show(err.Message);
      }
   }

    }
}
