#!/bin/sh
# Builds and starts the translation-service stand-in, then the Word stand-in with the add-in on the
# .docx files named (none: a new, unsaved document). Closing Word stops the service too.
set -e
root=$(dirname "$0")
dotnet build -v q "$root/stubs/TranslationService/TranslationService.csproj"
dotnet build -v q "$root/src/YdWordAddIn/YdWordAddIn.csproj"
mono "$root/stubs/TranslationService/bin/Debug/net48/TranslationService.exe" &
trap 'kill $!' EXIT
mono "$root/src/YdWordAddIn/bin/Debug/net48/YdWordAddIn.exe" "$@"
