/*
 * Assembles a small MIPS-style instruction set into hex machine words. Assemble's first pass
 * strips '#' comments, indexes labels and drops blank and '.' lines; the second encodes each kept
 * line from Table and Registers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Assembler2
{
    /// <summary>
    /// The main window: an editor and its Assemble button.
    /// </summary>
    public class frmMain : Form
    {
        // Each operand's bit position, i (immediate) or l (label), then fixed bits in hex.
        const string Table = "add 11 21 16 20|sub 11 21 16 22|div 21 16 1a|mfhi 11 10|" +
            "addi 16 21 i 20000000|beq 21 16 l 10000000|bltz 21 l 4000000";

        // $0-$31, and $t0-$t9 for 8-15, 24, 25.
        static readonly Dictionary<string, uint> Registers = Enumerable.Range(0, 42).ToDictionary(
            n => n < 32 ? "$" + n : "$t" + (n - 32), n => (uint)(n < 32 ? n : n < 40 ? n - 24 : n - 16));

        internal TextBox txtSource = new TextBox { Multiline = true, WordWrap = false, Dock = DockStyle.Fill, Text = Code.ASM };

        /// <summary>
        /// Builds the window's controls.
        /// </summary>
        public frmMain()
        {
            Text = "Assembler2";
            Width = Height = 600;
            var btnAssemble = new Button { Text = "Assemble", Dock = DockStyle.Bottom };
            btnAssemble.Click += (sender, e) => MessageBox.Show(Assemble(txtSource.Text));
            Controls.AddRange(new Control[] { txtSource, btnAssemble });
        }

        /// <summary>
        /// The source's machine words in hex, one a line, or the first line it can't assemble.
        /// </summary>
        public static string Assemble(string source)
        {
            var labels = new Dictionary<string, int>();
            var lines = new List<string>();
            foreach (string line in source.Split('\n'))
            {
                // Comments are cut off first, so a colon inside one makes no label; a label gets
                // the index that the next kept instruction will take.
                string[] parts = line.Split('#')[0].Split(':');
                if (parts.Length > 1)
                    labels[parts[0].Trim()] = lines.Count;
                string text = parts.Last().Trim();
                if (text != "" && text[0] != '.')
                    lines.Add(text);
            }
            for (int i = 0; i < lines.Count; i++)
                try
                {
                    string[] w = lines[i].Split(" \t,".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    // An add whose third operand isn't a register is encoded as addi.
                    if (w[0] == "add" && w[3][0] != '$')
                        w[0] = "addi";
                    // The spec must match the mnemonic and have one more field than the line has
                    // tokens; if nothing matches, First throws.
                    string[] spec = Table.Split('|').Select(e => e.Split(' ')).First(e => e[0] == w[0] && e.Length == w.Length + 1);
                    uint word = Convert.ToUInt32(spec.Last(), 16);
                    // A label becomes its offset from the next instruction: a label at 2 used at
                    // i=6 gives 2-6-1=-5, stored as fffb. Immediates are cut to 16 bits the same
                    // way. $t0-$t7 map to 8-15, and $t8 and $t9 to 24 and 25.
                    for (int k = 1; k < w.Length; k++)
                        word |= spec[k] == "l" ? (ushort)(labels[w[k]] - i - 1)
                            : spec[k] == "i" ? (ushort)short.Parse(w[k]) : Registers[w[k]] << int.Parse(spec[k]);
                    lines[i] = word.ToString("x8");
                }
                catch
                {
                    // An unknown mnemonic, label or register, or a bad number, stops assembly at
                    // this line.
                    return "Can't assemble: " + lines[i];
                }
            return string.Join("\n", lines);
        }
    }
}
