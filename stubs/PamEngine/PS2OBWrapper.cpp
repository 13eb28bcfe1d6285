// Stand-in for PS2OBWrapper.dll, the native wrapper library that 093's Ps2OBInterpreter (ATV71) imports, beside the
// ArchitectureLayer.dll that runs, together with a GP library (gp.dll) and the device description (.gp file) it loads.
// It exports the entry points the interpreter calls: an instance opens when its GP library can be read, and the
// device description it loads is the parameter table (see ParameterTable.h); values are read and written by logical
// address.
#include "ParameterTable.h"
#include <fstream>
#include <string>

#define EXPORT extern "C" __attribute__((visibility("default")))

static ParameterTable* Table(void* instance)
{
    return static_cast<ParameterTable*>(instance);
}

static TableParameter* Find(void* instance, unsigned short address)
{
    return instance != nullptr ? Table(instance)->Find(address) : nullptr;
}

EXPORT void* pam_create_instance(const char* dllPath, const char* sourceFolder)
{
    std::ifstream library(ParameterTable::LocalPath(dllPath));
    return library ? new ParameterTable() : nullptr;
}

EXPORT int pam_destroy_instance(void* pPam)
{
    delete Table(pPam);
    return pPam != nullptr;
}

EXPORT int load_device_description(void* pPam, const char* fileBuffer, int bufferSize)
{
    return pPam != nullptr && fileBuffer != nullptr && Table(pPam)->Read(std::string(fileBuffer, bufferSize));
}

EXPORT int write_value32(void* pIPam, unsigned int value, unsigned short address)
{
    TableParameter* parameter = Find(pIPam, address);
    return parameter != nullptr && Table(pIPam)->Write(*parameter, ParameterTable::Unformat(*parameter, value));
}

EXPORT int read_value32(void* pIPam, unsigned int* value, unsigned short address)
{
    TableParameter* parameter = Find(pIPam, address);
    if (parameter != nullptr)
    {
        *value = static_cast<unsigned int>(parameter->current);
    }
    return parameter != nullptr;
}

EXPORT int back_to_factory_settings(void* pIPam)
{
    return ParameterTable::FactorySettings(Table(pIPam));
}

EXPORT int disable_consistency(void* pIPam)
{
    return ParameterTable::SetConsistency(Table(pIPam), false);
}

EXPORT int enable_consistency(void* pIPam)
{
    return ParameterTable::SetConsistency(Table(pIPam), true);
}

EXPORT int is_signed(void* pIPam, int* isSigned, unsigned short address)
{
    TableParameter* parameter = Find(pIPam, address);
    if (parameter != nullptr)
    {
        *isSigned = parameter->minimum < 0;
    }
    return parameter != nullptr;
}

EXPORT int get_range32(void* pIPam, unsigned int* minimum, unsigned int* maximum, unsigned short address)
{
    TableParameter* parameter = Find(pIPam, address);
    if (parameter != nullptr)
    {
        *minimum = static_cast<unsigned int>(parameter->minimum);
        *maximum = static_cast<unsigned int>(parameter->maximum);
    }
    return parameter != nullptr;
}

EXPORT int get_default_value(void* pIPam, int* hasDefaultValue, unsigned short* defaultValue, unsigned short address)
{
    TableParameter* parameter = Find(pIPam, address);
    *hasDefaultValue = parameter != nullptr;
    if (parameter != nullptr)
    {
        *defaultValue = static_cast<unsigned short>(parameter->defaultValue);
    }
    return parameter != nullptr;
}

EXPORT int get_number_of_decimals(void* pIPam, int* decimals, unsigned short address)
{
    TableParameter* parameter = Find(pIPam, address);
    if (parameter != nullptr)
    {
        *decimals = parameter->decimals;
    }
    return parameter != nullptr;
}

EXPORT int get_types(void* pIPam, int* parameterType, int* safetyType, int* storageType, unsigned short address)
{
    TableParameter* parameter = Find(pIPam, address);
    if (parameter != nullptr)
    {
        *parameterType = parameter->type;
        *safetyType = 0;
        *storageType = 0;
    }
    return parameter != nullptr;
}

EXPORT int get_mnemonic(void* pIPam, unsigned short address, const char** mnemonic)
{
    TableParameter* parameter = Find(pIPam, address);
    *mnemonic = parameter != nullptr ? parameter->mnemonic.c_str() : nullptr;
    return parameter != nullptr;
}

// The mnemonic of a value of the parameter's list (the interpreter passes the value).
EXPORT int get_one_list_mnemonic(void* pIPam, int value, unsigned short address, const char** mnemonic)
{
    TableParameter* parameter = Find(pIPam, address);
    *mnemonic = parameter != nullptr ? ParameterTable::ValueName(*parameter, value) : nullptr;
    return *mnemonic != nullptr;
}

EXPORT int get_number_of_list_mnemonics(void* pIPam, int* count, unsigned short address)
{
    TableParameter* parameter = Find(pIPam, address);
    bool list = parameter != nullptr && (parameter->type == ParameterTable::LIST || parameter->type == ParameterTable::MULTIPLE_LIST);
    if (list)
    {
        *count = static_cast<int>(parameter->values.size());
    }
    return list;
}

// The value at the index of the parameter's list.
EXPORT int is_authorised_value(void* pIPam, int index, unsigned int* value, unsigned int address)
{
    TableParameter* parameter = Find(pIPam, static_cast<unsigned short>(address));
    bool listed = parameter != nullptr && index >= 0 && index < static_cast<int>(parameter->values.size());
    if (listed)
    {
        *value = static_cast<unsigned int>(parameter->values[index].first);
    }
    return listed;
}

EXPORT int get_number_of_mixed_mnemonics(void* pIPam, int* count, unsigned short address)
{
    TableParameter* parameter = Find(pIPam, address);
    bool mixed = parameter != nullptr && parameter->type == ParameterTable::MIXED;
    if (mixed)
    {
        *count = static_cast<int>(parameter->values.size());
    }
    return mixed;
}

EXPORT int get_one_mixed_specific_value(void* pIPam, unsigned short* value, int index, unsigned short address, const char** mnemonic)
{
    TableParameter* parameter = Find(pIPam, address);
    bool listed = parameter != nullptr && index >= 0 && index < static_cast<int>(parameter->values.size());
    *mnemonic = listed ? parameter->values[index].second.c_str() : nullptr;
    if (listed)
    {
        *value = static_cast<unsigned short>(parameter->values[index].first);
    }
    return listed;
}
