// Stand-in for the three kernel32 functions that 131's LibraryManager imports to load the interpreters' native
// libraries: LoadLibrary, GetProcAddress and FreeLibrary, over the system's dlopen/dlsym/dlclose. Like Windows,
// it takes '\' between the folders of a path, counts the loads of a module and answers no address for a module
// that is no longer loaded.
#include <dlfcn.h>
#include <map>
#include <mutex>
#include <string>

#define EXPORT extern "C" __attribute__((visibility("default")))

static std::mutex modulesLock;
static std::map<void*, int> loadedModules;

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
    std::lock_guard<std::mutex> guard(modulesLock);
    void* module = dlopen(path.c_str(), RTLD_NOW | RTLD_LOCAL);
    if (module != nullptr)
    {
        loadedModules[module]++;
    }
    return module;
}

EXPORT void* GetProcAddress(void* module, const char* procName)
{
    std::lock_guard<std::mutex> guard(modulesLock);
    return loadedModules.count(module) != 0 ? dlsym(module, procName) : nullptr;
}

EXPORT int FreeLibrary(void* module)
{
    std::lock_guard<std::mutex> guard(modulesLock);
    if (loadedModules.count(module) == 0)
    {
        return 0;
    }
    if (--loadedModules[module] == 0)
    {
        loadedModules.erase(module);
    }
    return dlclose(module) == 0;
}
