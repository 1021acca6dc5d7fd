/*
 * Models one MIME body part. Its Content-Type, Content-Disposition, Content-Transfer-Encoding and
 * Content-ID values live in separate string fields. L fills those fields from a header list, or
 * setters fill them directly, and lh joins them back into header objects in K along with the other
 * headers kept in v. The content comes from a byte array (Ia), a file path (w), or, while t is
 * false, from the owner through LoadContent on first access. Setting bytes or a path fills in an
 * encoding and a type when none is set. K is rebuilt by p() only when empty, so setter changes
 * made after the first p() call do not appear until K is cleared.
 */
using System;
using System.Collections;

namespace calvirix
{
    internal class JD : ra
	{
		/// <summary>
		/// Indexes here are the encoding codes kept in f: 0 7bit, 1 quoted-printable, 2 base64, 3
		/// 8bit, 4 binary, 5 uuencode. n(int) maps a code to its name and d(string) maps a name
		/// back.
		/// </summary>
		private static string[] encodingNames;

		/// <summary>
		/// Characters that Y replaces with '_' in file names, in addition to every control
		/// character up to U+001F.
		/// </summary>
		private static char[] invalidFileNameChars;

		/// <summary>
		/// Keyed by lowercase extension without the dot. Each value is a two-element array:
		/// ApplyFileName uses the first item as the content type and the second as the
		/// transfer-encoding name, so "pdf" gives application/pdf and base64.
		/// </summary>
		private static Hashtable contentTypes;

        static JD()
        {
            encodingNames = new string[]{"7bit", "quoted-printable", "base64", "8bit", 
		        "binary", "uuencode"};
            invalidFileNameChars = new char[]{'\\', '/', '"', ':', '?', '*', '<', '>', 
		        '|'};
            contentTypes = new Hashtable();
            rL.F((IDictionary)contentTypes, (object)"avi", (object)new string[2]
			{
				"video/avi",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"bmp", (object)new string[2]
			{
				"image/bmp",
				encodingNames[1]
			});
			rL.F((IDictionary)contentTypes, (object)"com", (object)new string[2]
			{
				"application/octet-stream",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"css", (object)new string[2]
			{
				"text/css",
				encodingNames[1]
			});
			rL.F((IDictionary)contentTypes, (object)"doc", (object)new string[2]
			{
				"application/msword",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"exe", (object)new string[2]
			{
				"application/octet-stream",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"gif", (object)new string[2]
			{
				"image/gif",
				encodingNames[1]
			});
			rL.F((IDictionary)contentTypes, (object)"gz", (object)new string[2]
			{
				"application/gzip",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"htm", (object)new string[2]
			{
				"text/html",
				encodingNames[1]
			});
			rL.F((IDictionary)contentTypes, (object)"html", (object)new string[2]
			{
				"text/html",
				encodingNames[1]
			});
			rL.F((IDictionary)contentTypes, (object)"jpg", (object)new string[2]
			{
				"image/jpeg",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"jpeg", (object)new string[2]
			{
				"image/jpeg",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"mid", (object)new string[2]
			{
				"audio/midi",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"midi", (object)new string[2]
			{
				"audio/midi",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"mjpg", (object)new string[2]
			{
				"video/x-motion-jpeg",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"mov", (object)new string[2]
			{
				"video/quicktime",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"mp2", (object)new string[2]
			{
				"audio/mpeg",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"mp3", (object)new string[2]
			{
				"audio/mpeg",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"mpeg", (object)new string[2]
			{
				"video/mpeg",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"mpg", (object)new string[2]
			{
				"video/mpeg",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"pdf", (object)new string[2]
			{
				"application/pdf",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"png", (object)new string[2]
			{
				"image/png",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"ppt", (object)new string[2]
			{
				"application/mspowerpoint",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"sgm", (object)new string[2]
			{
				"text/sgml",
				encodingNames[1]
			});
			rL.F((IDictionary)contentTypes, (object)"sgml", (object)new string[2]
			{
				"text/sgml",
				encodingNames[1]
			});
			rL.F((IDictionary)contentTypes, (object)"swf", (object)new string[2]
			{
				"application/x-shockwave-flash",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"tar", (object)new string[2]
			{
				"application/x-tar",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"tif", (object)new string[2]
			{
				"image/tiff",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"tiff", (object)new string[2]
			{
				"image/tiff",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"txt", (object)new string[2]
			{
				"text/plain",
				encodingNames[1]
			});
			rL.F((IDictionary)contentTypes, (object)"wav", (object)new string[2]
			{
				"audio/wav",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"wma", (object)new string[2]
			{
				"audio/x-ms-wma",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"wmv", (object)new string[2]
			{
				"video/x-ms-wmv",
				encodingNames[2]
			});
			rL.F((IDictionary)contentTypes, (object)"xml", (object)new string[2]
			{
				"text/xml",
				encodingNames[1]
			});
			rL.F((IDictionary)contentTypes, (object)"zip", (object)new string[2]
			{
				"application/x-compressed",
				encodingNames[2]
			});
        }

        public JD()
            : this(true, (Jh)null)
        {
        }

		/// <summary>
		/// Header list built by lh and returned by p(); it is rebuilt only when empty.
		/// </summary>
		protected internal Wbm K = new Wbm();

		/// <summary>
		/// Headers from the last L call that were not stored in the fields; lh appends them after
		/// the standard headers.
		/// </summary>
		protected internal Wbm v = new Wbm();

		/// <summary>
		/// ctt and ctu are the Content-Type value and its parameters other than name and boundary.
		/// ctv is the Content-ID. ctw and ctx are the Content-Disposition value and its parameters
		/// other than filename and name.
		/// </summary>
		protected internal string ctt = "";

		protected internal string ctu = "";

		protected internal string ctv = "";

		protected internal string ctw = "";

		protected internal string ctx = "";

		/// <summary>
		/// o is the transfer-encoding name and f is its index into encodingNames (-1 when unknown).
		/// q is the file name, x the name parameter, cty a content file path, g the boundary and
		/// ctz the charset.
		/// </summary>
		protected internal string o = "";

		protected internal string q = "";

		protected internal string x = "";

		protected internal string cty = "";

		protected internal string g = "";

		protected internal string ctz = "";

		protected internal WbZ cua = null;

		protected internal WbZ W = null;

		public byte[] cub = rt.B;

		public int f = -1;

		/// <summary>
		/// False means the content has not been read yet, so LoadContent fetches it from owner on
		/// first access.
		/// </summary>
		protected internal bool t = true;

		private Jh owner = null;

		/// <summary>
		/// cud and j are set to 0 and to the content length once LoadContent runs; ll returns j
		/// while content is not loaded.
		/// </summary>
		public long cud = -1L;

		public long j = -1L;

		public long cue = -1L;

		public long m = -1L;

		private bool detectCharset = false;

		/// <summary>
		/// With an owner, copies the owner's p() into the charset-detection flag and its Z() into
		/// ctz. c false defers loading of the content to the owner.
		/// </summary>
		public JD(bool c, Jh e)
		{
			t = c;
			owner = e;
			if (e != null)
			{
				k(e.p());
				ctz = ((rP)e).Z();
			}
		}

		public bool h()
		{
			return detectCharset;
		}

		public void k(bool c)
		{
			detectCharset = c;
		}

		public string R()
		{
			return g;
		}

		public void B(string c)
		{
			g = ((c != null) ? c : "");
		}

		/// <summary>
		/// Only a semicolon after the first character splits the value: the text before it becomes
		/// ctw and the rest is parsed by V. With no semicolon, or one at index 0, the whole string
		/// becomes ctw and the old parameters stay.
		/// </summary>
		public void p(string c)
		{
			int num = c.IndexOf(";", StringComparison.Ordinal);
			if (num > 0)
			{
				ctw = rm.h(c, 0, num);
				V(rm.p(c, num + 1));
			}
			else
			{
				ctw = c;
			}
		}

		public string d()
		{
			return ctw;
		}

		/// <summary>
		/// Rebuilds ctx from scratch, but filename and name overwrite q and x only when present, so
		/// earlier values survive a header that lacks them.
		/// </summary>
		public void V(string c)
		{
			ctx = "";
			Wbm wbm = ta.V(c);
			for (int i = 0; i < wbm.Count; i++)
			{
				ta ta = (ta)wbm[i];
				if (ta.p("filename"))
				{
					// Only the filename value goes through CleanFileName; name is stored after
					// th.g alone.
					q = th.g(ta.R());
					q = CleanFileName(q);
				}
				else if (ta.p("name"))
				{
					x = th.g(ta.R());
				}
				else
				{
					if (ctx.Length > 0)
					{
						ctx += "; ";
					}
					ctx += ta.ToString();
				}
			}
		}

		private string CleanFileName(string fileName)
		{
			// Cleaning happens only when an owner exists and its o() is true; otherwise the name
			// is returned unchanged.
			if (owner == null || !owner.o())
			{
				return fileName;
			}
			return Y(fileName);
		}

		/// <summary>
		/// Every character at or below U+001F or in invalidFileNameChars is set to '_' at its own
		/// position, so the length is kept; for example a:b?.txt becomes a_b_.txt.
		/// </summary>
		public static string Y(string c)
		{
			WbJ wbJ = new WbJ(c);
			for (int num = 0; num < wbJ.L(); num++)
			{
				char c2 = wbJ.Y(num);
				bool flag = c2 <= '\u001f';
				if (!flag)
				{
					for (int index = 0; index < invalidFileNameChars.Length; index++)
					{
						if (invalidFileNameChars[index] == c2)
						{
							flag = true;
							break;
						}
					}
				}
				if (flag)
				{
					wbJ.w(num, '_');
				}
			}
			return wbJ.i();
		}

		public string k()
		{
			return lO();
		}

		public void C(string c)
		{
			ctv = c;
		}

		public string J()
		{
			return ctv;
		}

		/// <summary>
		/// Same split as for Content-Disposition. Without a semicolon after index 0, the whole
		/// value becomes ctt and ctu, ctz and g keep their old values.
		/// </summary>
		public virtual void DI(string c)
		{
			int num = c.IndexOf(";", StringComparison.Ordinal);
			if (num > 0)
			{
				ctt = rm.h(c, 0, num);
				Q(rm.p(c, num + 1));
			}
			else
			{
				ctt = c;
			}
		}

		public string w()
		{
			return ctt;
		}

		public string s()
		{
			return SX();
		}

		/// <summary>
		/// Resets ctu and ctz before parsing, so a Content-Type without a charset clears an earlier
		/// one. name and boundary go into x and g and stay out of ctu; charset is kept in ctu and
		/// is also copied into ctz.
		/// </summary>
		public void Q(string c)
		{
			ctu = "";
			ctz = "";
			Wbm wbm = ta.V(c);
			for (int i = 0; i < wbm.Count; i++)
			{
				ta ta = (ta)wbm[i];
				if (ta.p("name"))
				{
					x = th.g(ta.R());
					continue;
				}
				if (ta.p("boundary"))
				{
					g = ta.R();
					// CRLF pairs inside the boundary are dropped; a lone CR or LF stays.
					if (g.Contains("\r\n"))
					{
						g = g.Replace("\r\n", "");
					}
					continue;
				}
				if (ctu.Length > 0)
				{
					ctu += "; ";
				}
				ctu += ta.ToString();
				if (ta.p("charset"))
				{
					ctz = ta.R();
				}
			}
		}

		public void n(int c)
		{
			f = c;
			// A code outside 0..5 is kept in f, but o becomes empty, so lh writes no
			// Content-Transfer-Encoding header.
			o = ((c >= 0 && c < encodingNames.Length) ? encodingNames[c] : "");
		}

		public int V()
		{
			return f;
		}

		/// <summary>
		/// Keeps the given text in o even when it is not recognised, in which case f stays -1.
		/// x-uuencode and x-uue both map to 5.
		/// </summary>
		public void d(string c)
		{
			o = c;
			f = -1;
			if (rm.w("x-uuencode", c) || rm.w("x-uue", c))
			{
				f = 5;
			}
			else
			{
				for (int i = 0; i < encodingNames.Length; i++)
				{
					if (rm.w(encodingNames[i], c))
					{
						f = i;
						break;
					}
				}
			}
		}

		public string i()
		{
			return o;
		}

		public virtual void Ik(string c)
		{
			ApplyFileName(c);
		}

		/// <summary>
		/// The name is stored as given, without CleanFileName. The type is derived only when no
		/// Content-Type is set and the name has a dot. Report.PDF gives pdf, so application/pdf
		/// with base64 (f = 2); data.xyz or archive. give application/octet-stream and leave the
		/// encoding unchanged. ctx is cleared in every case, so old disposition parameters do not
		/// follow a new file.
		/// </summary>
		private void ApplyFileName(string fileName)
		{
			q = fileName;
			int num = fileName.LastIndexOf('.');
			if (ctt.Length == 0 && num > -1)
			{
				try
				{
					string text = rm.p(fileName, num + 1).ToLower(System.Globalization.CultureInfo.InvariantCulture);
					string[] array2;
					if ((array2 = (string[])rL.a((IDictionary)contentTypes, (object)text)) != null)
					{
						DI(array2[0]);
						d(array2[1]);
					}
					else
					{
						DI("application/octet-stream");
					}
				}
				catch (Exception)
				{
				}
			}
			ctx = "";
		}

		public virtual string E()
		{
			return q;
		}

		public virtual void IU(string c)
		{
			x = c;
		}

		public string M()
		{
			return x;
		}

		public void IB(Wbm c)
		{
			p(c, true);
		}

		public void p(Wbm c, bool e)
		{
			L(c, e, false);
		}

		/// <summary>
		/// Clears v and K first, so the next p() rebuilds from the new values. With e true, the
		/// four standard headers update the fields and are not kept in v. With e false, they are
		/// kept in v and the fields keep their old values. MIME-Version is kept only when l is
		/// true.
		/// </summary>
		public void L(Wbm c, bool e, bool l)
		{
			v.Clear();
			K.Clear();
			for (int i = 0; i < c.Count; i++)
			{
				tK tK = (tK)c[i];
				bool flag = !e;
				if (tK.d("Content-Type"))
				{
					if (e)
					{
						DI(tK.F());
					}
				}
				else if (tK.d("Content-ID"))
				{
					if (e)
					{
						C(tK.F());
					}
				}
				else if (tK.d("Content-Disposition"))
				{
					if (e)
					{
						p(tK.F());
					}
				}
				else if (tK.d("Content-Transfer-Encoding"))
				{
					if (e)
					{
						d(tK.F());
					}
				}
				else
				{
					flag = !tK.d("MIME-Version") | l;
				}
				if (flag)
				{
					v.k((object)tK);
				}
			}
		}

		/// <summary>
		/// If lh yields no headers, K stays empty and is rebuilt on every call.
		/// </summary>
		public Wbm p()
		{
			if (K.Count == 0)
			{
				lh();
			}
			return K;
		}

		/// <summary>
		/// Fills a new list from c through th.n and applies it with e true, which replaces v and
		/// updates the standard fields.
		/// </summary>
		public void Ip(string c)
		{
			Wbm wbm = new Wbm();
			th.n(wbm, c);
			IB(wbm);
		}

		public string Y()
		{
			return th.i(p());
		}

		public void IS(string c)
		{
			w(c, false);
		}

		/// <summary>
		/// Null clears only cty. A path replaces any byte content and clears its encoding and type,
		/// so both are derived again. Derivation runs when e is true or nothing is set: it sets
		/// base64, takes the name from Wbr(c).k(), sets the disposition to attachment, and takes
		/// the type from the extension.
		/// </summary>
		public void w(string c, bool e)
		{
			if (c == null)
			{
				cty = "";
				return;
			}
			cty = c;
			if (cub.Length > 0)
			{
				cub = rt.B;
				o = "";
				ctt = "";
			}
			if (e || (o.Length == 0 && ctt.Length == 0))
			{
				Wbr wbr = new Wbr(c);
				string text = wbr.k();
				n(2);
				IU(text);
				p("attachment");
				ApplyFileName(text);
			}
		}

		public string Z()
		{
			// A deferred part is fetched from owner before cty is read.
			LoadContent(true);
			return cty;
		}

		/// <summary>
		/// Setting bytes drops a file-based part: path, name, filename, disposition, encoding and
		/// type are cleared. When neither encoding nor type is set, a control byte other than CR,
		/// LF or TAB gives application/octet-stream with base64. Otherwise any byte above '~' gives
		/// text/plain with quoted-printable, and pure printable ASCII (or no bytes) gives
		/// text/plain with base64.
		/// </summary>
		public void Ia(byte[] c)
		{
			cub = ((c != null) ? c : rt.B);
			if (cty.Length > 0)
			{
				IU("");
				p("");
				Ik("");
				o = "";
				ctt = "";
				cty = "";
			}
			if (o.Length == 0 && ctt.Length == 0)
			{
				bool flag = false;
				bool flag2 = false;
				// A control byte ends the scan and overrides any high byte already seen. For bytes
				// 00 41 E9, the scan meets E9 first (flag true) and then 00, which resets the flag
				// and gives octet-stream.
				for (int num = cub.Length - 1; num >= 0; num--)
				{
					char c2 = (char)cub[num];
					if (c2 < ' ' && c2 != '\r' && c2 != '\n' && c2 != '\t')
					{
						flag = false;
						flag2 = true;
						break;
					}
					if (c2 > '~')
					{
						flag = true;
					}
				}
				n(flag ? 1 : 2);
				ctt = (flag2 ? "application/octet-stream" : "text/plain");
			}
			t = true;
		}

		public byte[] lq()
		{
			LoadContent(false);
			return cub;
		}

		private void LoadContent(bool asFile)
		{
			// Runs once, because owner is cleared after the fetch. ctz is taken from the owner
			// only when rm.bp(ctz) holds.
			if (!t && owner != null)
			{
				owner.u(this, asFile);
				t = true;
				if (rm.bp(ctz))
				{
					ctz = ((rP)owner).Z();
				}
				owner = null;
				cud = 0L;
				j = cub.Length;
			}
		}

		/// <summary>
		/// Size in order of precedence: j while not loaded, cua's Ut() (0 if it throws), the value
		/// Wbr reports for the file path, the byte count, j if positive, else 0.
		/// </summary>
		public int ll()
		{
			if (!t)
			{
				return (int)j;
			}
			if (cua != null)
			{
				try
				{
					return cua.Ut();
				}
				catch (Exception)
				{
					return 0;
				}
			}
			if (cty.Length > 0)
			{
				return (int)new Wbr(cty).p();
			}
			if (cub != null && cub.Length > 0)
			{
				return cub.Length;
			}
			if (j > 0)
			{
				return (int)j;
			}
			return 0;
		}

		/// <summary>
		/// Builds the Content-Type parameters: boundary (unquoted only when the owner's C() is
		/// true), then the quoted name, then ctu. With no owner, g = b1, x = a.txt and ctu =
		/// charset=utf-8, this gives boundary="b1"; name="a.txt"; charset=utf-8.
		/// </summary>
		protected internal virtual string SX()
		{
			WbJ wbJ = new WbJ();
			if (g.Length > 0)
			{
				if (owner != null && owner.C())
				{
					wbJ.cb("boundary=" + g);
				}
				else
				{
					wbJ.cb("boundary=\"" + g + "\"");
				}
			}
			if (x.Length > 0)
			{
				if (wbJ.L() > 0)
				{
					wbJ.cb("; ");
				}
				wbJ.cb("name=\"" + x + "\"");
			}
			if (ctu.Length > 0)
			{
				if (wbJ.L() > 0)
				{
					wbJ.cb("; ");
				}
				wbJ.cb(ctu);
			}
			return wbJ.i();
		}

		protected internal virtual string lO()
		{
			string text = x;
			string text2 = q;
			WbJ wbJ = new WbJ();
			if (text.Length > 0)
			{
				wbJ.cb("name=\"" + text + "\"");
			}
			if (text2.Length > 0)
			{
				if (wbJ.L() > 0)
				{
					wbJ.cb("; ");
				}
				wbJ.cb("filename=\"" + text2 + "\"");
			}
			if (ctx.Length > 0)
			{
				if (wbJ.L() > 0)
				{
					wbJ.cb("; ");
				}
				wbJ.cb(ctx);
			}
			return wbJ.i();
		}

		/// <summary>
		/// Emits Content-Id, Content-Disposition, Content-Type and Content-Transfer-Encoding in
		/// that order, each only when its main value is non-empty, so parameters alone never
		/// produce a header. The headers from v follow.
		/// </summary>
		protected internal virtual void lh()
		{
			K.Clear();
			string text = J();
			if (text.Length > 0)
			{
				K.k((object)new tK("Content-Id", text));
			}
			string text2 = d();
			if (text2.Length > 0)
			{
				string text3 = k();
				if (text3.Length > 0)
				{
					text2 = text2 + "; " + text3;
				}
				K.k((object)new tK("Content-Disposition", text2));
			}
			string text4 = w();
			if (text4.Length > 0)
			{
				string text5 = s();
				if (text5.Length > 0)
				{
					text4 = text4 + "; " + text5;
				}
				K.k((object)new tK("Content-Type", text4));
			}
			string text6 = i();
			if (text6.Length > 0)
			{
				K.k((object)new tK("Content-Transfer-Encoding", text6));
			}
			for (int i = 0; i < v.Count; i++)
			{
				tK tK = (tK)v[i];
				K.k((object)tK);
			}
		}

		public WbZ lR()
		{
			return cua;
		}

		public override object Clone()
		{
			// MemberwiseClone is shallow, so the clone shares K, v, cub and owner with this part.
			return MemberwiseClone();
		}

		public override string O()
		{
			// Reading the content here may trigger LoadContent. If detection is off or there are
			// no bytes, ctz is returned as is.
			if (rm.bp(ctz) && h())
			{
				byte[] array = lq();
				if (array != null && array.Length > 0)
				{
					return rm.n(array);
				}
			}
			return ctz;
		}

		public void IO(string c)
		{
			ctz = c;
		}
	}
}
