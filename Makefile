MCS = mcs -sdk:4.8 -r:System.Windows.Forms

Assembler2.exe: src/*.cs
	$(MCS) -target:winexe -out:$@ $^

test: Assembler2.exe
	$(MCS) -out:Tests.exe src/Code.cs src/frmMain.cs tests/*.cs
	xvfb-run -a mono Tests.exe
