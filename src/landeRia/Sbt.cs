/*
 * Parses an encoded string into three parallel lists of tags, lengths and values, following
 * BER-TLV tag and length bit rules. It writes chosen entries back out as concatenated tag, length
 * and value text. XS appends one entry to each list per element, so the lists stay index-aligned.
 * XM, s, ToString and Xo only have entries to return after XS has run.
 */
namespace landeRia
{
	internal sealed class Sbt
	{
		private vt tags = new vt();

		private vt lengths = new vt();

		private vt values = new vt();

		private vj output = new vj();

		public Sbt()
		{
			tags.Y();
			lengths.Y();
			values.Y();
		}

		public string XM(vt filter)
		{
			return s(filter, false);
		}

		/// <summary>
		/// With a null filter every entry is written. When include is true an entry is kept only if
		/// it matches some filter entry; when false it is dropped if it matches any. An empty
		/// filter leaves every entry selected in both modes.
		/// </summary>
		public string s(vt filter, bool include)
		{
			output.A();
			for (int index = 0; index < tags.P(); index++)
			{
				bool selected = true;
				if (filter != null)
				{
					vj candidate = new vj();
					for (int position = 0; position < filter.P(); position++)
					{
						candidate.TI(filter.s(position));
						bool matches;
						if (include)
						{
							matches = candidate.Ty(tags.s(index));
							if (matches)
							{
								selected = true;
								break;
							}
							selected = false;
						}
						else
						{
							matches = candidate.Ty(tags.s(index));
							if (matches)
							{
								selected = false;
								break;
							}
							selected = true;
						}
					}
				}
				if (selected)
				{
					output.A(tags.s(index));
					output.A(lengths.s(index));
					output.A(values.s(index));
				}
			}
			// output is reset at the start of each call, so the returned text covers only this
			// call.
			return output.K();
		}

		public override string ToString()
		{
			return XM(null);
		}

		/// <summary>
		/// Always returns 0; each decoded element adds one text entry to tags, lengths and values.
		/// </summary>
		public int XS(string encoded)
		{
			int result = 0;
			vj text = new vj();
			vj data = new vj();
			Decode(encoded, data);
			int offset = 0;
			while (offset < data.g())
			{
				bool moreTagBytes = false;
				vj field = new vj();
				field.TX(data.TA(offset));
				// A first tag byte whose low five bits are all set (31) marks a multi-byte tag.
				// Each following byte is taken while its high bit (128) is set, and the first byte
				// without it ends the tag.
				if ((data.TA(offset) & 31) == 31)
				{
					moreTagBytes = true;
				}
				else
				{
					moreTagBytes = false;
				}
				offset++;
				while (moreTagBytes && offset < data.g())
				{
					field.TX(data.TA(offset));
					if ((data.TA(offset) & 128) == 128)
					{
						moreTagBytes = true;
					}
					else
					{
						moreTagBytes = false;
					}
					offset++;
				}
				text.A();
				this.AppendEncoded(field.u(), field.g(), text);
				text.x();
				tags.t(text.K());
				field.A();
				// The low seven bits are a short-form length. If bit 128 is set they instead count
				// the length bytes that follow: 0x82 means two length bytes, which vk.IL turns
				// into the length.
				int length = data.TA(offset) & 127;
				if ((data.TA(offset) & 128) == 128)
				{
					offset++;
					for (int i = 0; i < length; i++)
					{
						field.TX(data.TA(offset));
						offset++;
					}
					length = vk.IL(field.u());
				}
				else
				{
					offset++;
				}
				field.A();
				field.Tv((byte)length);
				text.A();
				this.AppendEncoded(field.u(), field.g(), text);
				text.x();
				lengths.t(text.K());
				field.A();
				field.q(data.TQ(offset), length);
				// offset moves past the value, so the loop continues at the next tag.
				offset += length;
				text.A();
				this.AppendEncoded(field.u(), field.g(), text);
				text.x();
				values.t(text.K());
			}
			return result;
		}

		public string Xo(string tag)
		{
			int index = tags.h(tag);
			// An unknown tag gives an empty string rather than an exception.
			return (index < 0) ? "" : values.s(index);
		}

		private void AppendEncoded(byte[] bytes, int count, vj target)
		{
			target.A(vk.IC(vk.l(8, bytes)));
		}

		private void Decode(string text, vj target)
		{
			target.Z(vk.Y(8, vk.Ix(text)));
		}
	}
}
