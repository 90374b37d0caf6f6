#!/usr/bin/env bash
# Installs what is missing, creates the test database afresh from the schema, builds and runs the tests.
set -euo pipefail
cd "$(dirname "$0")/.."
bash stubs/preparar.sh beldaria_teste novo
dotnet build DashboardServico.sln
dotnet test tests/DashboardServico.Tests --no-build
