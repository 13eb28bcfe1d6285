// Stand-in for ATH2xxWrapper.dll, the native wrapper library that 131's ATH2xxInterpreter loads from its data
// folder (through kernel32's LoadLibrary/GetProcAddress) together with a GP library. It exports the entry points
// the interpreter calls and answers them from the parameter table that the GP library path names (see
// ParameterTable.h): values are read and written by mnemonic.
#include "ParameterTable.h"
#include <cstdlib>
#include <cstring>
#include <fstream>
#include <sstream>

#define EXPORT extern "C" __attribute__((visibility("default")))

static ParameterTable* Table(void* instance)
{
    return static_cast<ParameterTable*>(instance);
}

static TableParameter* Find(void* instance, const char* mnemonic)
{
    return instance != nullptr ? Table(instance)->Find(mnemonic) : nullptr;
}

// A copy the caller hands back to ReleaseStringMemory.
static char* Copy(const std::string& text)
{
    char* buffer = static_cast<char*>(std::malloc(text.size() + 1));
    std::memcpy(buffer, text.c_str(), text.size() + 1);
    return buffer;
}

EXPORT void* pam_create_instance(const char* dllPath)
{
    std::ifstream file(ParameterTable::LocalPath(dllPath));
    std::stringstream text;
    text << file.rdbuf();
    ParameterTable* table = new ParameterTable();
    if (!file || !table->Read(text.str()))
    {
        delete table;
        table = nullptr;
    }
    return table;
}

EXPORT unsigned int pam_destroy_instance(void* pamInstance)
{
    delete Table(pamInstance);
    return 0;
}

EXPORT int load_device_description(void* pamInstance)
{
    return pamInstance != nullptr;
}

EXPORT int back_to_factory_settings(void* pamInstance)
{
    if (pamInstance != nullptr)
    {
        Table(pamInstance)->FactorySettings();
    }
    return pamInstance != nullptr;
}

EXPORT int disable_consistency(void* pamInstance)
{
    if (pamInstance != nullptr)
    {
        Table(pamInstance)->consistency = false;
    }
    return pamInstance != nullptr;
}

EXPORT int enable_consistency(void* pamInstance)
{
    if (pamInstance != nullptr)
    {
        Table(pamInstance)->consistency = true;
    }
    return pamInstance != nullptr;
}

EXPORT int write_value(void* pIPam, unsigned short value, const char* mnemonic)
{
    TableParameter* parameter = Find(pIPam, mnemonic);
    return parameter != nullptr && Table(pIPam)->Write(*parameter, ParameterTable::Unformat(*parameter, value));
}

EXPORT int read_value(void* pIPam, unsigned short* value, const char* mnemonic)
{
    TableParameter* parameter = Find(pIPam, mnemonic);
    if (parameter != nullptr)
    {
        *value = static_cast<unsigned short>(parameter->current);
    }
    return parameter != nullptr;
}

EXPORT void set_NCV_VCAL(void* pIPam, unsigned short ncv, unsigned short vcal, unsigned short spn, unsigned short sfe1, unsigned short sfe2, unsigned short sfe3, unsigned short sfe4, unsigned short pwvu, unsigned short c1ct, const char* productName)
{
    const char* mnemonics[] = { "NCV", "VCAL", "SPN", "SFE1", "SFE2", "SFE3", "SFE4", "PWVU", "C1CT" };
    unsigned short values[] = { ncv, vcal, spn, sfe1, sfe2, sfe3, sfe4, pwvu, c1ct };
    for (int index = 0; index < 9; index++)
    {
        write_value(pIPam, values[index], mnemonics[index]);
    }
}

EXPORT int get_types(void* pIPam, int* parameterType, int* safetyType, int* storageType, const char* mnemonic)
{
    TableParameter* parameter = Find(pIPam, mnemonic);
    if (parameter != nullptr)
    {
        *parameterType = parameter->type;
        *safetyType = 0;
        *storageType = 0;
    }
    return parameter != nullptr;
}

EXPORT int get_range(void* pIPam, unsigned short* minimum, unsigned short* maximum, const char* mnemonic)
{
    TableParameter* parameter = Find(pIPam, mnemonic);
    if (parameter != nullptr)
    {
        *minimum = static_cast<unsigned short>(parameter->minimum);
        *maximum = static_cast<unsigned short>(parameter->maximum);
    }
    return parameter != nullptr;
}

EXPORT int get_default_value(void* pIPam, unsigned short* defaultValue, const char* mnemonic)
{
    TableParameter* parameter = Find(pIPam, mnemonic);
    if (parameter != nullptr)
    {
        *defaultValue = static_cast<unsigned short>(parameter->defaultValue);
    }
    return parameter != nullptr;
}

EXPORT void get_unit_mnemonic(void* pIPam, const char* mnemonic, const char** result)
{
    TableParameter* parameter = Find(pIPam, mnemonic);
    *result = parameter != nullptr && !parameter->unit.empty() ? parameter->unit.c_str() : nullptr;
}

EXPORT int get_number_of_decimals(void* pIPam, int* decimals, const char* mnemonic)
{
    TableParameter* parameter = Find(pIPam, mnemonic);
    if (parameter != nullptr)
    {
        *decimals = parameter->decimals;
    }
    return parameter != nullptr;
}

EXPORT int is_signed(void* pIPam, int* isSigned, const char* mnemonic)
{
    TableParameter* parameter = Find(pIPam, mnemonic);
    if (parameter != nullptr)
    {
        *isSigned = parameter->minimum < 0;
    }
    return parameter != nullptr;
}

EXPORT int get_number_of_list_mnemonics(void* pIPam, int* count, const char* mnemonic)
{
    TableParameter* parameter = Find(pIPam, mnemonic);
    bool list = parameter != nullptr && (parameter->type == ParameterTable::LIST || parameter->type == ParameterTable::MULTIPLE_LIST);
    if (list)
    {
        *count = static_cast<int>(parameter->values.size());
    }
    return list;
}

EXPORT void get_one_list_mnemonic(void* pIPam, int value, const char* mnemonic, const char** result)
{
    TableParameter* parameter = Find(pIPam, mnemonic);
    *result = parameter != nullptr ? ParameterTable::ValueName(*parameter, value) : nullptr;
}

EXPORT int get_possible_list_values(void* pIPam, int* count, short** values, const char* mnemonic)
{
    TableParameter* parameter = Find(pIPam, mnemonic);
    if (parameter != nullptr)
    {
        std::vector<short>& listValues = Table(pIPam)->listValues;
        listValues.clear();
        for (const std::pair<int, std::string>& value : parameter->values)
        {
            listValues.push_back(static_cast<short>(value.first));
        }
        *count = static_cast<int>(listValues.size());
        *values = listValues.data();
    }
    return parameter != nullptr;
}

EXPORT int get_number_of_mixed_mnemonics(void* pIPam, int* count, const char* mnemonic)
{
    TableParameter* parameter = Find(pIPam, mnemonic);
    bool mixed = parameter != nullptr && parameter->type == ParameterTable::MIXED;
    if (mixed)
    {
        *count = static_cast<int>(parameter->values.size());
    }
    return mixed;
}

EXPORT const char* get_one_mixed_specific_value(void* pIPam, unsigned short* value, int index, const char* mnemonic)
{
    TableParameter* parameter = Find(pIPam, mnemonic);
    if (parameter == nullptr || index < 0 || index >= static_cast<int>(parameter->values.size()))
    {
        return nullptr;
    }
    *value = static_cast<unsigned short>(parameter->values[index].first);
    return parameter->values[index].second.c_str();
}

EXPORT char* get_all_parameters_mnemos(void* pIPam)
{
    std::string mnemonics;
    for (const TableParameter& parameter : Table(pIPam)->parameters)
    {
        mnemonics += (mnemonics.empty() ? "" : "|") + parameter.mnemonic;
    }
    return Copy(mnemonics);
}

EXPORT char* get_parameters_modified_during_the_last_writing_of_parameter_value(void* pIPam)
{
    return pIPam != nullptr ? Copy(Table(pIPam)->modified) : nullptr;
}

EXPORT void ReleaseStringMemory(void* pIPam, char* buffer)
{
    std::free(buffer);
}
