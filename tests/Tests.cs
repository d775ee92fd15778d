/*
 * Runs two checks on Assemble and returns the number that failed as the exit code.
 */
using System;
using Assembler2;

class Tests
{
    static int Main()
    {
        int failed = frmMain.Assemble(new frmMain().txtSource.Text).Replace('\n', ' ') == "200a0001 20080002 200b03e8 20090002 0109001a 00006010 " +
            "1180fffc 21080001 2108ffff 012a6022 0580fff9 21290001 214a0001 014b6022 0580fff4 21080001 2108ffff" ? 0 : 1;
        // An unknown mnemonic must give the error message that names the whole line.
        if (frmMain.Assemble("beq $0, $0, end\nend: addd $t0, $0, 1") != "Can't assemble: addd $t0, $0, 1")
            failed++;
        Console.WriteLine(2 - failed + " passed, " + failed + " failed");
        return failed;
    }
}
