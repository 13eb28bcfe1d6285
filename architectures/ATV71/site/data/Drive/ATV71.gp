# The ATV71 drive's parameter table, the device description (and GP library) its parameter interpreter (093) loads
# from the zipped data (site.zip); read by the native engine's stand-in (stubs/PamEngine/ParameterTable.h).
# mnemonic address type min max default decimals unit list values (code:mnemonic)
ACC 9001 NUMERICAL 0 9999 30 1 S
DEC 9002 NUMERICAL 0 9999 30 1 S
RFR 3202 NUMERICAL -5999 5999 0 1 HZ
LCR 3204 NUMERICAL 0 9999 0 1 A
DIAC 7140 NUMERICAL 0 7 0 0 -
DIAG 7141 REGISTER 0 65535 0 0 -
