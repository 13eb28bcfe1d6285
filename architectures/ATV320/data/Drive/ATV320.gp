# The ATV320 drive's parameter table, the GP library its parameter interpreter (131) loads; read by the native
# engine's stand-in (stubs/PamEngine/ParameterTable.h).
# mnemonic address type min max default decimals unit list values (code:mnemonic)
CNF1 0 LIST 0 6 0 0 - 0:NO 1:LI1 2:LI2 3:LI3 4:LI4 5:LI5 6:LI6
CNF2 0 LIST 0 6 0 0 - 0:NO 1:LI1 2:LI2 3:LI3 4:LI4 5:LI5 6:LI6
STOA 0 LIST 0 3 0 0 - 0:NO 1:L34 2:L56 3:L3PW
SLSA 0 LIST 0 3 0 0 - 0:NO 1:L34 2:L56 3:L3PW
SS1A 0 LIST 0 3 0 0 - 0:NO 1:L34 2:L56 3:L3PW
SLT 0 LIST 0 5 0 0 - 0:TYP1 1:TYP2 2:TYP3 3:TYP4 4:TYP5 5:TYP6
SSRU 0 LIST 0 2 0 0 - 0:1 1:10 2:100
SLSP 0 NUMERICAL 0 5999 0 1 HZ
SLTT 0 NUMERICAL 0 9999 0 1 S
SLWT 0 NUMERICAL 0 5000 0 0 MS
SSRT 0 NUMERICAL 0 9999 0 1 HZ
SSSL 0 NUMERICAL 0 5999 0 1 HZ
SSTT 0 NUMERICAL 0 9999 0 1 S
LIDT 0 NUMERICAL 0 9999 0 0 MS
LIRT 0 NUMERICAL 0 9999 0 0 MS
