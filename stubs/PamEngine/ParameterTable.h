// Stand-in for the native parameter engine (the PAM and its GP library) behind the interpreters' wrapper
// libraries: a parameter table read from a text file shipped with an architecture's data. One line per
// parameter: mnemonic, logical address, type (NUMERICAL, LIST, MIXED, REGISTER, MULTIPLE_LIST), minimum,
// maximum, default, number of decimals, unit (- for none), then the list values as code:MNEMONIC; '#' starts
// a comment. A parameter is signed when its minimum is negative. The table checks a value against its range
// or list and computes no consistency rule.
#pragma once
#include <string>
#include <utility>
#include <vector>

struct TableParameter
{
    std::string mnemonic;
    unsigned short address;
    int type;
    int minimum;
    int maximum;
    int defaultValue;
    int decimals;
    std::string unit;
    std::vector<std::pair<int, std::string>> values;
    int current;
};

class ParameterTable
{
public:
    // Numbering of the types as the interpreters read them (Parameter.enumType).
    enum { NUMERICAL = 1, LIST = 2, MIXED = 3, REGISTER = 4, MULTIPLE_LIST = 5 };

    std::vector<TableParameter> parameters;
    // Mnemonics of the parameters the last write changed, separated by '|'.
    std::string modified;
    bool consistency = true;
    // The list values last asked for, kept while the caller copies them.
    std::vector<short> listValues;

    // False when the text holds no parameter or a line can't be read.
    bool Read(const std::string& text);
    TableParameter* Find(const char* mnemonic);
    TableParameter* Find(unsigned short address);
    // A value the interpreters send as 16 bits (or 32), signed when the parameter is.
    static int Unformat(const TableParameter& parameter, unsigned int value);
    // False, and nothing written, for a value out of the parameter's range or list.
    bool Write(TableParameter& parameter, int value);
    void FactorySettings();
    // The mnemonic of a list value, null for a value that has none.
    static const char* ValueName(const TableParameter& parameter, int value);
    // A path as Windows writes it, with '\' between folders.
    static std::string LocalPath(const char* path);
};
