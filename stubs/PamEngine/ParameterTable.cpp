// Stand-in for the native parameter engine: the parameter table (see ParameterTable.h).
#include "ParameterTable.h"
#include <sstream>

static const char* const TYPE_NAMES[] = { "UNKNOWN", "NUMERICAL", "LIST", "MIXED", "REGISTER", "MULTIPLE_LIST" };

bool ParameterTable::Read(const std::string& text)
{
    std::istringstream lines(text);
    std::string line;
    while (std::getline(lines, line))
    {
        std::istringstream fields(line.substr(0, line.find('#')));
        TableParameter parameter;
        std::string type;
        if (!(fields >> parameter.mnemonic))
        {
            continue;
        }
        if (!(fields >> parameter.address >> type >> parameter.minimum >> parameter.maximum >> parameter.defaultValue >> parameter.decimals >> parameter.unit))
        {
            return false;
        }
        parameter.type = 0;
        for (int index = 1; index <= MULTIPLE_LIST; index++)
        {
            if (type == TYPE_NAMES[index])
            {
                parameter.type = index;
            }
        }
        if (parameter.unit == "-")
        {
            parameter.unit.clear();
        }
        std::string value;
        while (fields >> value)
        {
            std::size_t separator = value.find(':');
            if (separator == std::string::npos)
            {
                return false;
            }
            parameter.values.push_back(std::make_pair(std::stoi(value.substr(0, separator)), value.substr(separator + 1)));
        }
        parameter.current = parameter.defaultValue;
        parameters.push_back(parameter);
    }
    return !parameters.empty();
}

TableParameter* ParameterTable::Find(const char* mnemonic)
{
    for (TableParameter& parameter : parameters)
    {
        if (mnemonic != nullptr && parameter.mnemonic == mnemonic)
        {
            return &parameter;
        }
    }
    return nullptr;
}

TableParameter* ParameterTable::Find(unsigned short address)
{
    for (TableParameter& parameter : parameters)
    {
        if (parameter.address == address)
        {
            return &parameter;
        }
    }
    return nullptr;
}

int ParameterTable::Unformat(const TableParameter& parameter, unsigned int value)
{
    return parameter.minimum < 0 ? static_cast<short>(value) : static_cast<int>(value & 0xFFFF);
}

bool ParameterTable::Write(TableParameter& parameter, int value)
{
    bool inRange = value >= parameter.minimum && value <= parameter.maximum;
    bool listed = ValueName(parameter, value) != nullptr;
    bool allowed = parameter.type == LIST ? listed : parameter.type == MIXED ? inRange || listed : inRange;
    if (allowed)
    {
        modified = parameter.current != value ? parameter.mnemonic : std::string();
        parameter.current = value;
    }
    return allowed;
}

void ParameterTable::FactorySettings()
{
    for (TableParameter& parameter : parameters)
    {
        parameter.current = parameter.defaultValue;
    }
}

const char* ParameterTable::ValueName(const TableParameter& parameter, int value)
{
    for (const std::pair<int, std::string>& listValue : parameter.values)
    {
        if (listValue.first == value)
        {
            return listValue.second.c_str();
        }
    }
    return nullptr;
}

std::string ParameterTable::LocalPath(const char* path)
{
    std::string local(path != nullptr ? path : "");
    for (char& character : local)
    {
        if (character == '\\')
        {
            character = '/';
        }
    }
    return local;
}
