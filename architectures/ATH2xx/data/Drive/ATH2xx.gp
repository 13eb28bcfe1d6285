# The ATH2xx drive's parameter table, the GP library its parameter interpreter (131) loads; read by the native
# engine's stand-in (stubs/PamEngine/ParameterTable.h).
# mnemonic address type min max default decimals unit list values (code:mnemonic)
ACC 9001 NUMERICAL 0 9999 30 1 S
DEC 9002 NUMERICAL 0 9999 30 1 S
LCR 3204 NUMERICAL 0 65535 0 1 A
RFR 3202 NUMERICAL -5999 5999 0 1 HZ
IPM 0 LIST 0 2 0 0 - 0:MANU 1:BOOTP 2:DHCP
