// Stand-in for the three kernel32 functions that 131's LibraryManager imports to load the interpreters' native
// libraries: LoadLibrary, GetProcAddress and FreeLibrary, over the system's dlopen/dlsym/dlclose. Like Windows,
// it takes '\' between the folders of a path.
#include <dlfcn.h>
#include <string>

#define EXPORT extern "C" __attribute__((visibility("default")))

EXPORT void* LoadLibrary(const char* fileName)
{
    std::string path(fileName != nullptr ? fileName : "");
    for (char& character : path)
    {
        if (character == '\\')
        {
            character = '/';
        }
    }
    return dlopen(path.c_str(), RTLD_NOW | RTLD_LOCAL);
}

EXPORT void* GetProcAddress(void* module, const char* procName)
{
    return module != nullptr ? dlsym(module, procName) : nullptr;
}

EXPORT int FreeLibrary(void* module)
{
    return module != nullptr && dlclose(module) == 0;
}
